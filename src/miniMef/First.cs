/*
 * Defines the attribute that marks a class as an export, optionally under a contract type that
 * catalogs use as its lookup key.
 */
using System;
using System.ComponentModel.Composition.Primitevs;

namespace System.ComponentModel.Composition
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple=true, Inherited=false)]
    public class ExportAttribute : Attribute
    {
        public Type ContractType
        {
            get;
            private set;
        }
        /// <summary>
        /// ContractType stays null here, so AssemblyCatalog files the class under its own type.
        /// </summary>
        public ExportAttribute()
        {
        
        }
        public ExportAttribute(Type contractType)
            : base()
        {
            ContractType = contractType;
        }
    }
}
