/*
 * Plain data holder for the server address, KCP conv value, room, both players' hero and user IDs,
 * and reconnect ID.
 */
using UnityEngine;

namespace Game
{
    public class FightConnectInfo
    {
        public string strIP;
        public int nPort;// 端口
        public uint kcpConv;// conv参数
        public int nRoomId;// 房间ID
        public string strHeroID1;
        public uint nUserID1;
        public string strHeroID2;
        public uint nUserID2;
        public uint nUserID;

        //重连参数
        public string csId;
    }
}
