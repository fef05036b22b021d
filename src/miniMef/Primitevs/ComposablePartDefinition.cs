/*
 * Holds a part's exports as a map from contract type to the classes filed under it.
 */
using System;
using System.Collections.Generic;

namespace System.ComponentModel.Composition.Primitevs
{
    public class ComposablePartDefinition
    {
        public Dictionary<Type, List<Type>> ExportDefinitions
        {
            get;
            private set;
        }

        public ComposablePartDefinition()
        {
            ExportDefinitions = new Dictionary<Type, List<Type>>();
        }

        internal void AddDefinition(Type key, Type item)
        {
            // Creates the list on a key's first use; adding the same class twice keeps both
            // entries.
            if (!ExportDefinitions.ContainsKey(key)) ExportDefinitions.Add(key, new List<Type>());
            ExportDefinitions[key].Add(item);
        }
    }
}
