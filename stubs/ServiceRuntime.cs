// Stand-in for the Azure SDK 1.x ServiceRuntime: the base class of a role that the role host starts.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public abstract class RoleEntryPoint
    {
        /// <summary>
        /// True when the role instance may go on.
        /// </summary>
        public virtual bool OnStart()
        {
            return true;
        }
    }
}
