/*
 * Friend table in parallel arrays; friendMap is text here, while FriendDataItem holds an int[].
 */
using System;
    [Serializable]
public class Xlsx_FriendData
    {
        public int[] friendIndex;
        public int[] type;
        public int[] role0Index;
        public int[] role1Index;
        public string[] friendTextData;
        public string[] friendMap;
        public string[] picData;
        public int[] addExp;
    }
