// Stand-in for the phone: the app's settings, kept in isolated storage when the app closes and read back at its next launch.
// Each value is written by DataContractSerializer beside the name of its type.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        const string File = "__ApplicationSettings";
        internal static IsolatedStorageSettings settings;

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (settings == null)
                {
                    settings = new IsolatedStorageSettings();
                    if (Store().FileExists(File))
                        using (Stream file = Store().OpenFile(File, FileMode.Open))
                            foreach (XElement x in XElement.Load(file).Elements())
                                settings[(string)x.Attribute("Key")] = new DataContractSerializer(Type.GetType((string)x.Attribute("Type")))
                                    .ReadObject(x.Elements().First().CreateReader());
                }
                return settings;
            }
        }

        public bool Contains(string key) => ContainsKey(key);

        public void Save()
        {
            var kept = new XElement("Settings");
            foreach (KeyValuePair<string, object> setting in this)
            {
                var x = new XElement("Setting", new XAttribute("Key", setting.Key), new XAttribute("Type", setting.Value.GetType().AssemblyQualifiedName));
                using (var writer = x.CreateWriter())
                    new DataContractSerializer(setting.Value.GetType()).WriteObject(writer, setting.Value);
                kept.Add(x);
            }
            using (Stream file = Store().CreateFile(File))
                kept.Save(file);
        }

        /// <summary>
        /// The settings file lives in the user store for the domain, while the phone's
        /// ApplicationSettings keeps it in the store for the application.
        /// </summary>
        static IsolatedStorageFile Store() => IsolatedStorageFile.GetUserStoreForDomain();
    }
}
