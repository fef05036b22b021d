/*
 * Checks how catalogs and the container resolve exports for a host with single and many imports.
 * The assembly catalog groups exported types by contract, and an aggregate catalog concatenates
 * the parts of its catalogs. Import creates a fresh instance of the first export, while ImportMany
 * creates one instance of every export. Missing exports leave null or an empty array.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Xunit;

namespace miniMef.Tests
{
    public interface IGreeter
    {
    }

    public interface INobody
    {
    }

    [Export(typeof(IGreeter))]
    public class Hello : IGreeter
    {
    }

    [Export(typeof(IGreeter))]
    public class Bye : IGreeter
    {
    }

    [Export]
    public class Plain
    {
    }

    public class Host
    {
        /// <summary>
        /// An explicit contract on an object-typed property still resolves through IGreeter, giving
        /// Hello.
        /// </summary>
        [Import(typeof(IGreeter))]
        public object Named { get; set; }

        [Import]
        public IGreeter FromType { get; set; }

        [Import]
        public Plain Plain { get; set; }

        [ImportMany]
        public IGreeter[] All { get; set; }

        /// <summary>
        /// No type here exports INobody, so these two properties cover the missing-export case.
        /// </summary>
        [Import]
        public INobody Nobody { get; set; }

        [ImportMany]
        public INobody[] Nobodies { get; set; }
    }

    public class CompositionTests
    {
        private static AssemblyCatalog Catalog()
        {
            return new AssemblyCatalog(typeof(Host).Assembly);
        }

        private static Host Compose(CompositionContainer container)
        {
            var host = new Host();
            container.ComposeParts(host);
            return host;
        }

        [Fact]
        public void AssemblyCatalogListsExportsUnderTheirContracts()
        {
            // Single throws unless the test assembly yields exactly one part; its definitions map
            // each contract type to the exported types in declaration order.
            var definitions = Catalog().Parts.Single().ExportDefinitions;

            Assert.Equal(new[] { typeof(Hello), typeof(Bye) }, definitions[typeof(IGreeter)]);
            Assert.False(definitions.ContainsKey(typeof(Host)));
        }

        [Fact]
        public void AggregateCatalogHandsOverThePartsOfAllItsCatalogs()
        {
            var first = Catalog();
            var second = new AssemblyCatalog(typeof(CompositionContainer).Assembly);

            // Order matters: the first catalog's parts come before the second's.
            Assert.Equal(first.Parts.Concat(second.Parts), new AggregateCatalog(first, second).Parts);
        }

        [Fact]
        public void ImportGetsANewInstanceOfTheFirstExport()
        {
            var container = new CompositionContainer(new AggregateCatalog(Catalog()));
            var host = Compose(container);

            Assert.IsType<Hello>(host.Named);
            Assert.IsType<Hello>(host.FromType);
            // A second composition yields a different Hello, so imported instances are not shared
            // between compositions.
            Assert.NotSame(host.Named, Compose(container).Named);
        }

        [Fact]
        public void ImportManyGetsOneInstanceOfEveryExport()
        {
            var host = Compose(new CompositionContainer(Catalog()));

            Assert.Equal(new[] { typeof(Hello), typeof(Bye) }, host.All.Select(g => g.GetType()));
        }

        [Fact]
        public void ExportWithoutContractIsExportedUnderItsOwnType()
        {
            var catalog = Catalog();

            Assert.Equal(new[] { typeof(Plain) }, catalog.Parts.Single().ExportDefinitions[typeof(Plain)]);
            Assert.IsType<Plain>(Compose(new CompositionContainer(catalog)).Plain);
        }

        [Fact]
        public void WithoutExportsImportStaysNullAndImportManyIsEmpty()
        {
            var host = Compose(new CompositionContainer(Catalog()));

            Assert.Null(host.Nobody);
            Assert.Empty(host.Nobodies);

            // A container built without a catalog has no exports, so even the IGreeter imports
            // stay null and empty.
            host = Compose(new CompositionContainer());

            Assert.Null(host.Named);
            Assert.Empty(host.All);
        }
    }
}
