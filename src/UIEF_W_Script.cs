//the weapon screen's button effects; UIEF_W_Script.instance is UIEF_A_Script.instance
public class UIEF_W_Script : UIEF_A_Script
{
}
