using UnityEngine;

/// <summary>
/// Row form of Xlsx_FriendData; friendMap is an int[] here, while the table keeps it as a string.
/// </summary>
public class FriendDataItem {
    
        public int friendIndex;        //电话索引
        public int type;               //电话类型: 0 - 电话 1  短信
        public int role0Index;   //角色1索引
        public int role1Index;    //角色2索引
        public string friendTextData;//电话文字      
        public int[] friendMap;        //角色地图序号
        public string picData;      //图片名称
        public int addExp;            //增加的信任值
}
