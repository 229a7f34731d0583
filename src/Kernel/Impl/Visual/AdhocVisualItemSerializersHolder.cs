/*
 * Keeps the process-wide list of visual item serializers and deserializers and picks one for each
 * item. The single instance INST registers the built-in pairs in its constructor, and more can be
 * added at any time. Registration takes the writer side of a ReaderWriterLock and lookups take the
 * reader side, so lookups can run side by side while a registration waits for them to finish. A
 * lookup returns the first registered entry that accepts the item or XML, so registration order
 * decides between entries that accept the same input.
 */
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Threading;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Агрегатор сериализаторов и десериализаторов визуальных элементов
	/// </summary>
	public sealed class AdhocVisualItemSerializersHolder
	{
		//||-----------------------------------------------------------------||
		//||							Начало									||
		//||                                Свойства								||
		//||								serializers							||
		private List<IAdhocVisualItemSerializer> serializers = new List<IAdhocVisualItemSerializer>();

		//||                                  serializers                    ||
		//||								deSerializers						||
		private List<IAdhocVisualItemDeSerializer> deSerializers = new List<IAdhocVisualItemDeSerializer>();

		//||                                deSerializers                    ||
		//||								swmr								||
		private ReaderWriterLock swmr = new ReaderWriterLock();

		/// <summary>
		/// Built once when the class is first used. The private constructor makes this the only
		/// instance.
		/// </summary>
		public readonly static AdhocVisualItemSerializersHolder INST = new AdhocVisualItemSerializersHolder();
		#region constructors
		/// <summary>
		/// Instance field initializers run before this body, so the lists and the lock already
		/// exist when the Register calls use them. Eleven serializer and deserializer pairs are
		/// registered here, ahead of any added later.
		/// </summary>
		private AdhocVisualItemSerializersHolder()
		{
			RegisterSerializer(new StackPanelSerializer());
			RegisterDeSerializer(new StackPanelDeSerializer());

			RegisterSerializer(new AdhocGridSerializer());
			RegisterDeSerializer(new AdhocGridDeSerializer());

			RegisterSerializer(new AdhocPageControlSerializer());
			RegisterDeSerializer(new AdhocPageControlDeSerializer());

			RegisterSerializer(new P5AdhocFrameSerializer());
			RegisterDeSerializer(new P5AdhocFrameDeSerializer());

			RegisterSerializer(new P5AdhocTabControlSerializer());
			RegisterDeSerializer(new P5AdhocTabControlDeSerializer());

			RegisterSerializer(new AdhocChartFrameSerializer());
			RegisterDeSerializer(new AdhocChartFrameDeSerializer());

			RegisterSerializer(new AdhocMapFrameSerializer());
			RegisterDeSerializer(new AdhocMapFrameDeSerializer());

			RegisterSerializer(new P5AdhocComboBoxSerializer());
			RegisterDeSerializer(new P5AdhocComboBoxDeSerializer());

			RegisterSerializer(new AdhocTableFrameSerializer());
			RegisterDeSerializer(new AdhocTableFrameDeSerializer());

			RegisterSerializer(new P5ExpressReportFrameSerializer());
			RegisterDeSerializer(new P5ExpressReportFrameDeSerializer());

			RegisterSerializer(new P5ProceduralReportFrameSerializer());
			RegisterDeSerializer(new P5ProceduralReportFrameDeSerializer());
		}
		#endregion

		//||                                Свойства							||
		//||								swmr								||
		//||								Конец								||
		//||								Начало								||
		//||           				 	методы								||
		#region "RegisterSerializer"
		/// <summary>
		/// Function RegisterSerializer
		/// Начиная с версии 12.0
		/// Регистрирует сериализатор для визуального элемента
		/// </summary>
		/// <param name="serializer">Сериализатор визуального элемента</param>
		#endregion
		public void RegisterSerializer(IAdhocVisualItemSerializer serializer)
		{
			// The lock is scoped to the using block, so Add cannot overlap a lookup that is
			// enumerating the list.
			using (new WriterLock(swmr))
			{
				serializers.Add(serializer);
			}
		}

		#region "RegisterDeSerializer"
		/// <summary>
		/// Function RegisterDeSerializer
		/// Начиная с версии 12.0
		/// Регистрирует десериализатор для визуального элемента
		/// </summary>
		/// <param name="deSerializer">Десериализатор визуального элемента</param>
		#endregion
		public void RegisterDeSerializer(IAdhocVisualItemDeSerializer deSerializer)
		{
			using (new WriterLock(swmr))
			{
				deSerializers.Add(deSerializer);
			}
		}

		#region "GetSerializer"
		/// <summary>
		/// Function GetSerializer
		/// Начиная с версии 12.0
		/// Возвращает сериализатор визуального элемента
		/// </summary>
		/// <param name="visualItem">Визуальный элемент</param>
		/// <returns>Сериализатор визуального элемента</returns>
		#endregion
		public IAdhocVisualItemSerializer GetSerializer(P5AdhocVisualItem visualItem)
		{
			using (new ReaderLock(swmr))
			{
				// Checks serializers in registration order and stops at the first whose
				// IsMyVisualItem accepts the item. If two serializers accept the same item, the
				// one registered first is returned.
				IAdhocVisualItemSerializer result = P5Enumerable.FirstOrDefault<IAdhocVisualItemSerializer>(serializers, s => s.IsMyVisualItem(visualItem));
				if (result == null)
				{
					// A missing match is reported through AdhocError.Throw with the item's runtime
					// type name and its id.
					AdhocError.Throw("No serializer for visual item. Id=", visualItem.GetType().Name, visualItem.GetId());
				}
				return result;
			}
		}

		#region "GetDeSerializer"
		/// <summary>
		/// Function GetDeSerializer
		/// Начиная с версии 12.0
		/// Возвращает десериализатор визуального элемента
		/// </summary>
		/// <param name="xml">Xml-элемент, описывающий визуальный элемент</param>
		/// <returns>Десериализатор визуального элемента</returns>
		#endregion
		public IAdhocVisualItemDeSerializer GetDeSerializer(XmlElement xml)
		{
			using (new ReaderLock(swmr))
			{
				// Uses the same first-match rule, with each deserializer's IsMyXml deciding on the
				// raw element.
				IAdhocVisualItemDeSerializer result = P5Enumerable.FirstOrDefault<IAdhocVisualItemDeSerializer>(deSerializers, d => d.IsMyXml(xml));
				if (result == null)
				{
					// Only the element name is passed, because the deserializer is chosen from the
					// XML before any item exists.
					AdhocError.Throw("No deserializer for visual item:", xml.Name);
				}
				return result;
			}
		}
		//||								методы								||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}
}
