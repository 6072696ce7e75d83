using UnityEngine;

/// <summary>
/// Row form of Xlsx_PhoneData; phoneMap becomes an int[], and phoneStage is held here as s_stage.
/// </summary>
public class PhoneDataItem{
    
        public int phoneIndex;        //电话索引
        public int roleIndex;   //角色索引
        public string phoneData;    //电话文字
        public int phoneType;        //类型: 0 - 聊天 1  搜索
        public int[] phoneMap;          //角色地图序号
        public string soundData;    //声音路径
        public int addExp;            //增加的信任值
        public string url;      //文件夹名称
        public string soundName;    //声音名称
        public string s_stage;

}
