//EffectManager clip numbers
public enum AUDIOFILE
{
	BTN_SOUND = 0,
	SOUND_SYSTEM = 1,
	SOUND_CANCEL = 2
}
