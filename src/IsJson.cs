/*
 * Reads and writes JSON with JavaScriptSerializer. The instance save serializes the object itself,
 * and the static methods handle any T. File methods default to Sugupuu.json, a relative path
 * resolved against the current directory.
 */
using System.IO;
using System.Web.Script.Serialization;

namespace Sugupuu
{
    public class IsJson<T> where T : new()
    {
        #region Json
        private const string DEFAULT_FILENAME = "Sugupuu.json";
        public void save(string fileName = DEFAULT_FILENAME)
        {
            var json = new JavaScriptSerializer().Serialize(this);
            File.WriteAllText(fileName, json);
        }

        public static string getJson(T t)
        {
            return new JavaScriptSerializer().Serialize(t);
        }

        public static void save(T saveObject, string fileName = DEFAULT_FILENAME)
        {
            var json = new JavaScriptSerializer().Serialize(saveObject);
            File.WriteAllText(fileName, json);
        }

        /// <summary>
        /// A missing file yields a freshly constructed T instead of an exception.
        /// </summary>
        public static T loadFromJsonFile(string fileName = DEFAULT_FILENAME)
        {
            T sObject = new T();
            if (File.Exists(fileName))
            {
                var jsonString = File.ReadAllText(fileName);
                sObject = new JavaScriptSerializer().Deserialize<T>(jsonString);
            }
            return sObject;
        }

        public static T loadFromJsonString(string jsonString)
        {
            T sObject = new T();
            // An empty string yields a fresh T without calling the deserializer.
            if (jsonString == "") return sObject;
            sObject = new JavaScriptSerializer().Deserialize<T>(jsonString);
            return sObject;
        }
        #endregion Json
    }
}
