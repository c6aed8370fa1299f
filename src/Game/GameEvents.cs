/*
 * Declares the void callback shapes through which the fight logic hands view work to listeners,
 * such as effects, sounds, shakes, role removal and speed changes. Fighters are named by their
 * uint uniqueID, and no callback returns a value, so a handler cannot feed a result back into the
 * logic.
 */
namespace Game
{
    //GameLogicManager events, raised for the view, the camera and the host
    public delegate void AddGameViewEffect(string sName, uint uniqueID, uint curFrame, bool isFlipX, GamePos pos, float efX, float efY, int layerIndex, string sActName, bool isRoleEff, EffectState effectState, int rotation, int isBlock);
    public delegate void AddGameViewRoleEffect(uint uniqueID, string strHeroID, string strAniName, int nIndex, uint curFrameCount, uint curFrame, bool isFlipX, GamePos pos, string sActName, int layerIndex);
    public delegate void AddGameViewSound(uint uniqueID, string strHeroID, string strAni, int actIndex);
    public delegate void StopVoice(uint uniqueID);
    public delegate void RemoveGameRole(uint uniqueID);
    public delegate void AddChangeNewAct(int sideType, string actName);
    public delegate void ClearKeyBoard(uint uniqueID);
    public delegate void ChangeFps(int fps, int duration);
    public delegate void UpdateShake();
    public delegate void AddShake(string sName);
}
