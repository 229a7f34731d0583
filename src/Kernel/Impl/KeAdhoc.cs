using System;
using System.Reflection;
using Dorlalix.P5.Utils.Assemblies;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Optional plug-in loaded once when the class is first used. Any exception during loading is
	/// swallowed, and IsLoaded then reports false.
	/// </summary>
	public sealed class KeAdhoc
	{
		#region Fields
		
		public static readonly KeAdhoc INST = new KeAdhoc();
		
		#endregion

		#region Constructors
		
		private Assembly keAdHocAsm;
		private bool loaded;

		private KeAdhoc()
		{
			try
			{
				keAdHocAsm = P5AssemblyLoader.Load("KeAdhoc.dll");
				// A null result from the loader also counts as not loaded.
				loaded = (keAdHocAsm != null);
			}
			catch (Exception)
			{
				loaded = false;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Callers must check this before any Create method. When loading failed, keAdHocAsm is
		/// null and every Create call throws NullReferenceException.
		/// </summary>
		public bool IsLoaded()
		{
			return loaded;
		}

		/*!
\~russian
\brief Создать сериализатор источника данных D-Report.
\~english
\brief Create serializer of D-Report DataSource.
*/
		public IAdhocDataSourceSerializer CreateExpressReportDSSerializer()
		{
			// Assembly.CreateInstance returns null when the type name is not found, and the cast
			// then passes that null on to the caller.
			return (IAdhocDataSourceSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5ExpReportSerializer");
		}
		
		/*!
\~russian
\brief Создать десериализатор источника данных D-Report.
\~english
\brief Create deserializer of D-Report DataSource.
*/
		public IAdhocDataSourceDeSerializer CreateExpressReportDSDeSerializer()
		{
			return (IAdhocDataSourceDeSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5ExpReportDeSerializer");
		}
		
		/*!
\~russian
\brief Создать сериализатор источника данных D-Report процедурного типа.
\~english
\brief Create serializer of D-Report DataSource  of procedural type.
*/
		public IAdhocDataSourceSerializer CreateProceduralReportDSSerializer()
		{
			return (IAdhocDataSourceSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5ProcReportDSSerializer");
		}
		
		/*!
\~russian
\brief Создать десериализатор источника данных D-Report процедурного типа.
\~english
\brief Create deserializer of D-Report DataSource  of procedural type.
*/
		public IAdhocDataSourceDeSerializer CreateProceduralReportDSDeSerializer()
		{
			return (IAdhocDataSourceDeSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5ProcReportDSDeSerializer");
		}
		
		/*!
\~russian
\brief Создать сериализатор источника данных P5Sql.
\~english
\brief Create serializer of P5Sql DataSource.
*/
		public IAdhocDataSourceSerializer CreateP5SqlDataSourceSerializer()
		{
			return (IAdhocDataSourceSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5SqlDSSerializer");
		}
		
		/*!
\~russian
\brief Создать десериализатор источника данных P5Sql.
\~english
\brief Create deserializer of P5Sql DataSource.
*/
		public IAdhocDataSourceDeSerializer CreateP5SqlDataSourceDeSerializer()
		{
			return (IAdhocDataSourceDeSerializer)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5SqlDSDeSerializer");
		}
		
		/*!
\~russian
\brief Создать транслятор с кодов ошибок в текст на выбранном языке, БД 4.4
\~english
\brief Create translator from error codes to the text in the selected language, DB 4.4
*/
		public IErrorMessageTranslator CreateErrorMessagesTranslator()
		{
			return (IErrorMessageTranslator)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5AdhocErrorMessages");
		}
		
		/*!
\~russian
\brief Создать транслятор с кодов ошибок в текст на выбранном языке, БД 4.3
\~english
\brief Create translator from error codes to the text in the selected language, DB 4.3
*/
		public IErrorMessageTranslator CreateXmlErrorMessagesTranslator()
		{
			return (IErrorMessageTranslator)keAdHocAsm.CreateInstance("Dorlalix.P5.Adhoc.Kernel.Impl.P5AdhocXmlErrorMessages");
		}

		#endregion
	}
}
