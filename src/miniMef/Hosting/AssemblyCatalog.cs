/*
 * Builds a catalog from one assembly by scanning its types for ExportAttribute and filing each
 * exported class under its contract in a single shared part definition.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition.Primitevs;
using System.Reflection;

namespace System.ComponentModel.Composition.Hosting
{
    public class AssemblyCatalog : ComposablePartCatalog
    {
        public override IQueryable<ComposablePartDefinition> Parts
        {
            get
            {
                return _parts.AsQueryable();
            }
        }

        private List<ComposablePartDefinition> _parts = new List<ComposablePartDefinition>();
        private ComposablePartDefinition _part = new ComposablePartDefinition();
        public AssemblyCatalog(Assembly assembly)
        {
            _parts.Add(_part);

            var exports = from t in assembly.GetTypes()
            from a in t.GetCustomAttributes(typeof(ExportAttribute), false)
            select new { t = t, a = a }; 

            // Key is the attribute's contract type or, when that is null, the class itself:
            // [Export(typeof(IFoo))] on Foo files Foo under IFoo, while a bare [Export] on Bar
            // files Bar under Bar.
            var contracts = from e in exports
                        group e.t by ((ExportAttribute)e.a).ContractType ?? e.t;
                       

            foreach(var g in contracts)
            {
                foreach(var t in g)
                {
                    _part.AddDefinition(g.Key, t);
                }
            }
                       
        }
    }
}
