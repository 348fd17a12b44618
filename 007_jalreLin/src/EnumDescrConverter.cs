/*
 * Returns display text for an enum value: the Description attribute of the matching member,
 * otherwise the member name, and "?" when no member matches or reflection throws.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace velvaRix
{
    public class EnumDescrConverter
    {
        #region GetEnumDescr
        public static string GetEnumDescr(Enum en) 
        {
            string descr;
            try
            {
                Type type = en.GetType();
                // A value with no single named member, such as an undefined number, gives a name
                // GetMember cannot find, so the result is "?"; a null value throws inside the try
                // and also gives "?".
                MemberInfo[] memInfo = type.GetMember(en.ToString());
                if (memInfo != null && memInfo.Length > 0)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                    if (attrs != null && attrs.Length > 0)
                        descr = ((DescriptionAttribute)attrs[0]).Description;
                    else
                        descr = en.ToString();
                }
                else
                    descr = "?";
            }
            catch (System.Exception)
            {
                descr = "?";
            }
            return descr;
        }
        #endregion
    }
}
