/*
 * Combines several catalogs into one whose part list is every child catalog's parts joined in the
 * order the catalogs were added.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition.Primitevs;

namespace System.ComponentModel.Composition.Hosting
{
    public class AggregateCatalog : ComposablePartCatalog
    {
        public override IQueryable<ComposablePartDefinition> Parts 
        {
            get
            {
                // Rebuilt on each read, so catalogs added to Catalogs later are included; an empty
                // Catalogs gives an empty sequence.
                return (from c in Catalogs from p in c.Parts select p).AsQueryable();
            }
        }
       
        public AggregateCatalog(IEnumerable<ComposablePartCatalog> catalogs)
            : this()
        {
            Catalogs.AddRange(catalogs);
        }
        
        public AggregateCatalog(params ComposablePartCatalog[] catalogs)
            : this((IEnumerable<ComposablePartCatalog>)catalogs)
        {
        }
        public AggregateCatalog()
            : base()
        {
            
        }
    }
}
