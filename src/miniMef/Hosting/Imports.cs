/*
 * Declares the two attributes that mark properties for composition: ImportAttribute asks the
 * container for one new instance, ImportManyAttribute for an array holding one of every exported
 * match.
 */
using System;

namespace System.ComponentModel.Composition
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple=false, Inherited=false)]
    public class ImportAttribute : Attribute
    {
        private bool _allowRecomposition;
        /// <summary>
        /// Null unless set; the container then falls back to the property's own type.
        /// </summary>
        private Type _contractType;

        public ImportAttribute()
        {
        }

        public ImportAttribute(Type contractType)
        {
            ContractType = contractType;
        }

        public bool AllowRecomposition
        {
            get { return _allowRecomposition; }
            set { _allowRecomposition = value; }
        }

        public Type ContractType
        {
            get { return _contractType; }
            set { _contractType = value; }
        }
    }

    /// <summary>
    /// Same shape as ImportAttribute; the container tells the two apart only by attribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class ImportManyAttribute : Attribute
    {
        private bool _allowRecomposition;
        /// <summary>
        /// Null unless set; the container then falls back to the element type of the array
        /// property.
        /// </summary>
        private Type _contractType;

        public ImportManyAttribute()
        {
        }

        public ImportManyAttribute(Type contractType)
        {
            ContractType = contractType;
        }

        public bool AllowRecomposition
        {
            get { return _allowRecomposition; }
            set { _allowRecomposition = value; }
        }

        public Type ContractType
        {
            get { return _contractType; }
            set { _contractType = value; }
        }
    }
}
