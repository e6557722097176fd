/*
 * Exposes the brand-specific IProcess passed at construction through a read-only property.
 */
namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public abstract class ProcessManagerAbstract
    {
        public IProcess Process { get; }

        protected ProcessManagerAbstract(IProcess process)
        {
            Process = process;
        }
    }
}
