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

            var ts = assembly.GetTypes();
            
            var atts = from t in ts
            from a in t.GetCustomAttributes(typeof(ExportAttribute), false)
            select new { t = t, a = a }; 

            var atts2 = from a in atts
                        group a.t by ((ExportAttribute)a.a).ContractType ?? a.t into g
                        select g;
                       

            foreach(var g in atts2)
            {
                foreach(var t in g)
                {
                    _part.AddDefinition(g.Key, t);
                }
            }
                       
        }
    }
}
