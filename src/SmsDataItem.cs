using UnityEngine;

/// <summary>
/// Row form of Xlsx_SmsData; smsMap becomes an int[], and smsStage has no field here.
/// </summary>
public class SmsDataItem {
    
        public int smsIndex;        //短信索引
        public int roleIndex;   //角色索引
        public string smsData;    //短信文本
        public int smsType;        //短信类型: 0 - 短信 1  我方
        public int[] smsMap;          //角色地图序号
        public int picIndex;            //头像索引
        public int addExp;            //增加的信任值
        public string url;
        public string stage;

}
