/*
 * Concrete holder for the IProcess chosen by BrandingFactory.CreateProcessManager.
 */
namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public class ProcessManager : ProcessManagerAbstract
    {
        public ProcessManager(IProcess process) : base(process) { }
    }
}
