/*
 * Fills an object's properties with new instances of types exported by a catalog. ComposeParts
 * reflects over the object's public properties and routes Import-marked ones to ComposeImport and
 * ImportMany-marked ones to ComposeImportMany. Both look up types through GetExportedTypes, keyed
 * by the attribute's contract type or else the property or element type. Each instance is made
 * with its parameterless constructor and is not composed in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.ComponentModel.Composition.Hosting
{
    public partial class CompositionContainer
    {
        private ComposablePartCatalog _catalog=null;

        public CompositionContainer()
        {
        }

        public CompositionContainer(ComposablePartCatalog catalog)
        {
            _catalog = catalog;
        }
        
        public void ComposeParts(object objecttocompose)
        {
            var props = objecttocompose.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);

            foreach(var p in props)
            {
                
                foreach(var att in p.GetCustomAttributes(typeof(ImportAttribute), false))
                {
                    ComposeImport(p, objecttocompose, att as ImportAttribute);
                }

                foreach(var att in p.GetCustomAttributes(typeof(ImportManyAttribute), false))
                {
                    ComposeImportMany(p, objecttocompose, att as ImportManyAttribute);
                }
            }
        }

        private IEnumerable<Type> GetExportedTypes(Type contractType)
        {
            // Without a catalog every lookup is empty: Import properties keep their value and
            // ImportMany properties get an empty array.
            if (_catalog == null) return new List<Type>();

            return from part in _catalog.Parts
                   where part.ExportDefinitions.ContainsKey(contractType)
                   from t in part.ExportDefinitions[contractType]
                   select t;
        }

        private void ComposeImport(PropertyInfo p, object target, ImportAttribute att)
        {
            var rtype = GetExportedTypes(att.ContractType ?? p.PropertyType).FirstOrDefault();

            // With no exporter the property keeps its current value; with several, the first in
            // catalog order wins.
            if (rtype != null) p.SetValue(target, Activator.CreateInstance(rtype), null);
        }

        private void ComposeImportMany(PropertyInfo p, object target, ImportManyAttribute att)
        {
            // Only an array property yields an element type; otherwise itemtype is null and
            // MakeGenericMethod below throws.
            var itemtype = p.PropertyType.GetElementType();
            var rtypes = GetExportedTypes(att.ContractType ?? itemtype);

            // Goes through reflection so the result is built as a T[] of the element type, which
            // the array property can accept.
            GetType().GetMethod(nameof(CreateItemsArray), BindingFlags.NonPublic | BindingFlags.Instance)
                .MakeGenericMethod(itemtype)
                .Invoke(this, new object[] { p, target, rtypes });
        }


        private void CreateItemsArray<T>(PropertyInfo p, object target, IEnumerable<Type> rtypes) where T : class
        {
            List<T> list = new List<T>();
                
            foreach (Type t in rtypes)
            {
                list.Add(Activator.CreateInstance(t) as T);
            }

            p.SetValue(target, list.ToArray(), null);
        }
    }
}
