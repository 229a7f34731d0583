using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using System.Threading;
using Dorlalix.P5.Utils.Threading;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Holder data serializers
	/// </summary>
	public sealed class P5DataSerializersHolder
	{
		/// <summary>
		/// Singelton instance 
		/// </summary>
		public static readonly P5DataSerializersHolder INST = new P5DataSerializersHolder();

		/// <summary>
		/// Constructor
		/// </summary>
		private P5DataSerializersHolder()
		{
			// Registration order is lookup order: GetSerializer returns the first serializer whose
			// IsMyXml or IsMyData accepts, so an earlier entry wins over any later one that also
			// matches.
			RegisterSerializer(new P5TableDataSerializer());
			RegisterSerializer(new P5TreeDataSerializer());
			RegisterSerializer(new P5HtmlDataSerializer());
			RegisterSerializer(new P5TextDataSerializer());
		}

		private List<IP5DataXmlSerializer> serializers = new List<IP5DataXmlSerializer>();
		private ReaderWriterLock swmr = new ReaderWriterLock();

		/// <summary>
		/// Register serializer
		/// </summary>
		/// <param name="serializer"></param>
		public void RegisterSerializer(IP5DataXmlSerializer serializer)
		{
			// Writers take the lock exclusively, so a registration never overlaps a lookup that is
			// walking the list.
			using (new WriterLock(swmr))
			{
				serializers.Add(serializer);
			}
		}

		/// <summary>
		/// Get serializer for XML element
		/// </summary>
		/// <param name="xml">XmlElement</param>
		/// <returns>IP5DataXmlSerializer</returns>
		public IP5DataXmlSerializer GetSerializer(XmlElement xml)
		{
			// Returns null when no registered serializer claims the element; callers must handle
			// that, unlike the style and visual-data holders, which throw.
			using (new ReaderLock(swmr))
			{
				return P5Enumerable.FirstOrDefault(serializers, s => s.IsMyXml(xml));
			}
		}

		/// <summary>
		/// Get serializer for data
		/// </summary>
		/// <param name="data">IData</param>
		/// <returns>IP5DataXmlSerializer</returns>
		public IP5DataXmlSerializer GetSerializer(IData data)
		{
			using (new ReaderLock(swmr))
			{
				return P5Enumerable.FirstOrDefault(serializers, s => s.IsMyData(data));
			}
		}

	}
}
