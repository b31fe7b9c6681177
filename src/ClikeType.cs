namespace norneto
{
    /// <summary>
    /// 数据操作类型，写入 AccFlag
    /// </summary>
    public enum ClikeType
    {
        Update
    }
}
