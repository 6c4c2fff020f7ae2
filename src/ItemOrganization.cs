using System;

namespace VEMEmailProviderConfigurator
{
    /// <summary>
    /// An organization in the License list, shown by its name.
    /// </summary>
    public class ItemOrganization
    {
        public string Name;
        public Guid OrganizationId;
        public Guid DeploymentId;

        public ItemOrganization(string name, Guid organizationId, Guid deploymentId)
        {
            Name = name;
            OrganizationId = organizationId;
            DeploymentId = deploymentId;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
