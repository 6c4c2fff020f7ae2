using System;

namespace VEMEmailProviderConfigurator
{
    /// <summary>
    /// A profile in the Outbound or Inbound list. It shows, sorts and compares by its name, and
    /// equals a string that holds that name.
    /// </summary>
    public class ItemProfile : IComparable
    {
        public string Name;
        public Guid DeploymentId;
        public Guid RecipientId;
        public string SpecifiedUserName;
        public bool IsDefault;

        public ItemProfile(string name, Guid deploymentId, Guid recipientId, bool isUser, string specifiedUserName)
        {
            Name = name;
            DeploymentId = deploymentId;
            RecipientId = recipientId;
            SpecifiedUserName = specifiedUserName;
        }

        /// <summary>
        /// A deployment's default profile has no recipient.
        /// </summary>
        public ItemProfile(string name, Guid deploymentId, string specifiedUserName)
            : this(name, deploymentId, Guid.Empty, false, specifiedUserName)
        {
            IsDefault = true;
        }

        public int CompareTo(object obj)
        {
            return string.Compare(Name, obj.ToString(), StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return obj != null && Name == obj.ToString();
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
