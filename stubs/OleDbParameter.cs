// 替身：代替 System.Data.OleDb.OleDbParameter 与 OleDbType（Mono 的构造函数抛 NotImplementedException）。
// 编译进 norneto.exe，编译器取源码中的类型（警告 CS0436 属预期）；数据层按同名同值绑定为 MySqlConnector 参数。
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        LongVarBinary
    }

    public class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType dataType, int size)
        {
            ParameterName = name;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
