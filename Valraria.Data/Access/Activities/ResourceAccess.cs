using System;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// The resources and locations appointments book. Each has a name, unique among those of its
    /// type; only administrators add, change or remove them.
    /// </summary>
    public partial class ResourceAccess : MxAccess
    {
        internal ResourceAccess(MxSession session) : base(session) { }

        public void Insert(Resource resource)
        {
            if (resource == null)
                throw new MxException("No resource was given.", "Insert needs a resource.");
            RequireAdministrator("add");
            Check(resource, null);
            InsertObject(resource);
        }

        public void InsertResource(string resourceName)
        {
            Resource resource = new Resource();
            resource.Name.Value = resourceName;
            resource.Type = ResourceType.Resources;
            Insert(resource);
        }

        public void InsertLocation(string locationName)
        {
            Resource location = new Resource();
            location.Name.Value = locationName;
            location.Type = ResourceType.Locations;
            Insert(location);
        }

        /// <summary>
        /// Renames a stored resource or location; its type stays. The resource then holds what is
        /// stored.
        /// </summary>
        public void Update(Resource resource)
        {
            Resource stored = ReadStored(resource);
            RequireAdministrator("change");
            if (resource.Type != 0 && resource.Type != stored.Type)
                throw new MxException("A resource can't become a location or a location a resource.", "'" + stored.Key + "' is of type " + stored.Type + ".");
            stored.MergeFrom(resource);
            Check(stored, stored.Key);
            UpdateObject(stored);
            resource.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a resource or location; the appointments that booked it lose it. The resource
        /// then holds what was stored.
        /// </summary>
        public void Delete(Resource resource)
        {
            Resource stored = ReadStored(resource);
            RequireAdministrator("remove");
            Store.Delete(stored.Key);
            resource.CopyFrom(stored);
        }

        public Resource GetResource(string resKey)
        {
            return ReadOfType(resKey, ResourceType.Resources);
        }

        public Resource GetLocation(string locKey)
        {
            return ReadOfType(locKey, ResourceType.Locations);
        }

        /// <summary>
        /// Every location, by name.
        /// </summary>
        public ResourceList GetLocationList()
        {
            return ListOf(ResourceType.Locations);
        }

        /// <summary>
        /// Every resource or location of a type, by name.
        /// </summary>
        internal ResourceList ListOf(ResourceType type)
        {
            ResourceList list = new ResourceList();
            list.AddRange(Store.ReadAll<Resource>().Where(r => r.Type == type)
                .OrderBy(r => r.Name.Value ?? "", StringComparer.CurrentCultureIgnoreCase));
            return list;
        }

        private Resource ReadOfType(string key, ResourceType type)
        {
            Resource resource = ReadObject<Resource>(key);
            if (resource.Type != type)
                throw new MxException(type == ResourceType.Locations ? "The location was not found." : "The resource was not found.",
                    "'" + key + "' is not a " + (type == ResourceType.Locations ? "location." : "resource."));
            return resource;
        }

        private Resource ReadStored(Resource resource)
        {
            if (resource == null || string.IsNullOrEmpty(resource.Key))
                throw new MxException("The resource has no key.", "The key of a stored resource or location is needed.");
            return ReadObject<Resource>(resource.Key);
        }

        /// <summary>
        /// A name is required and unique within its type; the type must be Resources or Locations.
        /// </summary>
        private void Check(Resource resource, string ownKey)
        {
            if (resource.Type != ResourceType.Resources && resource.Type != ResourceType.Locations)
                throw new MxException("Say whether it is a resource or a location.", "Resource type " + (int)resource.Type + " is neither Resources nor Locations.");
            string name = (resource.Name.Value ?? "").Trim();
            if (name.Length == 0)
                throw new MxException("A name is required.", "The resource's Name is empty.");
            resource.Name.Value = name;
            if (Store.ReadAll<Resource>().Any(r => r.Type == resource.Type && r.Key != ownKey
                && string.Equals((r.Name.Value ?? "").Trim(), name, StringComparison.CurrentCultureIgnoreCase)))
                throw new MxException("That name is taken.", "Another " + (resource.Type == ResourceType.Locations ? "location" : "resource") + " is named '" + name + "'.");
        }

        private void RequireAdministrator(string what)
        {
            if (!Session.IsAdministrator())
                throw new MxException("Only administrators " + what + " resources and locations.", "The user '" + Session.UserId + "' is not an administrator.");
        }
    }
}
