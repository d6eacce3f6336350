using System;
using System.IO;
using System.Xml.Serialization;

namespace AppLoader.BLL.Util
{
	public static class SettingHelper
	{
		/// <summary>
		/// Returns default(T) when the file is missing, unreadable or not valid XML for T; any failure
		/// but a missing file is logged. Callers must treat null as "no data".
		/// </summary>
		public static T Xml2Object<T>(string filePath)
		{
			T obj = default(T);
			Stream stream = null;
			try {
				XmlSerializer xs = new XmlSerializer(typeof(T));
				stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				stream.Seek(0, SeekOrigin.Begin);
				obj = (T)xs.Deserialize(stream);
            } catch (FileNotFoundException) {
            } catch (Exception ex) {
                LogHelper.Instance.Error(ex);
            } finally {
                if (stream != null) {
                    stream.Close();
                }
            }
            return obj;
		}

        public static bool Object2Xml(object obj, string xmlPath)
        {
            Stream stream = null;
            try {
                // Serializes by the runtime type of obj, so a null obj throws here and comes back
                // as false.
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                // FileMode.Create truncates an existing file, so a failed Serialize can leave a
                // partial file behind while returning false.
                stream = new FileStream(xmlPath, FileMode.Create, FileAccess.Write, FileShare.None);
                serializer.Serialize(stream, obj);
                return true;
            } catch (Exception) {
                return false;
            } finally {
                if (stream != null) {
                    stream.Close();
                }
            }
        }
    }
}
