/// <summary>
/// Named numbers used when filling test player data.
/// </summary>
public static class Alert
{
    /// <summary>
    /// Each value equals the number in its name, so changing a value also makes its name wrong.
    /// </summary>
    public const int COMM_INT_10000 = 10000;
    public const int INIT_TASK_SIZE_5 = 5;
    public const int LOAD_VIDEO_INIT_2 = 2;
    public const int PHOTO_INDEX_0 = 0;
    public const int PHOTO_SIZE_GIRL_10 = 10;
    public const int STORE_ITEM_9000 = 9000;
    public const int STORE_ITEM_9001 = 9001;
    public const int STORE_ITEM_9010 = 9010;
    public const int STORE_ITEM_9011 = 9011;
    public const int STORE_ITEM_NUM_12 = 12;
    public const int STORE_MONEY_VALUE_5 = 5;
    public const int STORE_MONEY_VALUE_10 = 10;
}
