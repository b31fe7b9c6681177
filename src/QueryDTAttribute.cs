/*
 * Attribute that carries one text description for a property, read back through Description. It
 * may appear once per property and is not inherited.
 */
using System;

namespace norneto
{
    //查询和打印用的描述类
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false,Inherited =false)]
    public class QueryDTAttribute:Attribute
    {
      protected string description;

     public QueryDTAttribute(string _descrition)
        {
            description=_descrition;
        }
       public string Description { get { return description; } }
    }
}
