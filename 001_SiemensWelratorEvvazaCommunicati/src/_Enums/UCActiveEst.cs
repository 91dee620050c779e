namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    // ECST ActiveEst
    // AS Codeing prohibited 
    public enum UCActiveEst : byte { LocalActive, LocalPassive }
}
