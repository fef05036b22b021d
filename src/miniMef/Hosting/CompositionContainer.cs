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
            var objtype = objecttocompose.GetType();
            var props = objtype.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);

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
