/*
 * Reads one value of a field from the assetsdengji table.
 */
namespace dal
{
    public class assets
    {
        public string AssetsGet(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from assetsdengji " + where);
        }
    }
}
