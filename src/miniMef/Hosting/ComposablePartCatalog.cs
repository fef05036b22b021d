/*
 * Abstract base for catalogs: subclasses supply Parts, and each catalog carries a list of child
 * catalogs that AggregateCatalog flattens into its own Parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition.Primitevs;


namespace System.ComponentModel.Composition.Hosting
{
    public abstract class ComposablePartCatalog : IDisposable
    {
        public abstract IQueryable<ComposablePartDefinition> Parts { get; }

        public List<ComposablePartCatalog> Catalogs { get; private set; }

        public ComposablePartCatalog()
        {
            Catalogs = new List<ComposablePartCatalog>();
        }
            #region IDisposable Members

            public void Dispose()
            {
            }
        #endregion
    }
}
