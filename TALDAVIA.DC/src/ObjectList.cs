/*
 * Exposes a BindingList of T as a parameter value: the explicit IParameter members hand that list
 * out as the parameter's Default, and they look up an item's position by its text. IndexOf
 * compares strings, so a caller may pass either an element or its display string.
 */
using System;
using System.ComponentModel;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a list of items of type T that can be used as a value for a business software parameter
    /// </summary>
    /// <typeparam name="T">Element type of the list</typeparam>
    public class ObjectList<T> : Parameter, IParameter
    {
        #region Parameter
        object IParameter.Default
        {
            get { return this._list; }
            set
            {
                // The setter replaces the whole list and accepts only a BindingList<T>, so a null
                // value also fails this test and throws.
                if (!(value is BindingList<T>))
                {
                    throw new InvalidOperationException();
                }
                this._list = value as BindingList<T>;
            }
        }
        object IParameter.Value
        {
            get { return this.Value; }
            set { this.Value = value; }
        }
        string IParameter.ValueString
        {
            get { return this.Value == null ? string.Empty : this.Value.ToString(); }
        }


        int IParameter.IndexOf(object value)
        {
            string svalue;
            if (value is string)
            {
                svalue = value as string;
            }
            else if (value is T)
            {
                svalue = value.ToString();
            }
            else
            {
                // Null, or any other type such as an int when T is string, ends up here.
                throw new ArgumentException();
            }

            // Uses ordinal, case-sensitive string equality, and the first match wins: for the list
            // [A, B, A], "A" gives 0, and no match gives -1.
            for (int i = 0; i < this._list.Count; ++i)
            {
                if (svalue.Equals(this._list[i].ToString()))
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region Fields
        protected BindingList<T> _list = new BindingList<T>();
        protected BindingList<string> DimensionList = new BindingList<string>();
        #endregion
    }
}
