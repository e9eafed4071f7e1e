using System.ComponentModel.Composition.Hosting;

namespace Bootstrapper
{
    /// <summary>
    /// Builds the MEF container of a program: the catalog is created, filled by
    /// ConfigureAggregateCatalog, and the container is made from it.
    /// </summary>
    public abstract class MefBootstrapper
    {
        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        /// <summary>
        /// Derived bootstrappers add their catalogs here.
        /// </summary>
        protected virtual void ConfigureAggregateCatalog()
        {
        }

        public virtual void Run(bool runWithDefaultConfiguration)
        {
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();
            Container = new CompositionContainer(AggregateCatalog);
        }
    }
}
