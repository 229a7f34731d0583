using System.Collections.Generic;
using System.Threading;
using Dorlalix.P5.Utils.Threading;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Перевод описаний ошибок
	/// </summary>
	public class ErrorMessages
	{

		/// <summary>
		/// Keyed by the untranslated text; the error text constants in AdhocErrorMessages are used
		/// as keys, so a message is translated only when its exact text was registered.
		/// </summary>
		private Dictionary<string, string> transl = new Dictionary<string, string>();

		/// <summary>
		/// Guards transl. Lookups share the lock and only AddTranslation takes it exclusively.
		/// Nested reader locks on one thread are allowed by ReaderWriterLock, which TranslateString
		/// and TranslateAllStrings rely on.
		/// </summary>
		private ReaderWriterLock swmr = new ReaderWriterLock();

		/// <summary>
		/// добавить перевод для описания ошибки
		/// </summary>
		public void AddTranslation(string original, string translation)
		{
			using (new WriterLock(swmr))
			{
				// Dictionary.Add throws on a duplicate or null key, so each original text can be
				// registered once.
				transl.Add(original, translation);
			}
		}

		/// <summary>
		/// имеется ли перевод для строки описания ошибки
		/// </summary>
		public bool IsTranslationExists(string original)
		{
			using (new ReaderLock(swmr))
			{
				return transl.ContainsKey(original);
			}
		}

		/// <summary>
		/// получить перевод для строки описания ошибки
		/// </summary>
		public string GetTranslation(string original)
		{
			using (new ReaderLock(swmr))
			{
				// Throws KeyNotFoundException when there is no translation; check
				// IsTranslationExists first or use TranslateString.
				return transl[original];
			}
		}

		/// <summary>
		/// Заменить неизвестные идентификаторы известными
		/// </summary>
		public string TranslateString(string original)
		{
			// The outer lock keeps the existence check and the lookup consistent against a
			// concurrent AddTranslation.
			using (new ReaderLock(swmr))
			{
				if (IsTranslationExists(original))
				{
					return GetTranslation(original);
				}
				else
				{
					return original;
				}
			}
		}

		/// <summary>
		/// перевести все строки в аргументе
		/// </summary>
		public object[] TranslateAllStrings(object[] arg)
		{
			using (new ReaderLock(swmr))
			{
				object[] returnValue = new object[arg.Length];
				for (int i = 0; i < arg.Length; i++)
				{
					// Only string elements are looked up; other values are copied through as they
					// are. The input array is left unchanged.
					if ((arg[i] is string) && IsTranslationExists((string)arg[i]))
					{
						returnValue[i] = GetTranslation((string)arg[i]);
					}
					else
					{
						returnValue[i] = arg[i];
					}
				}
				return returnValue;
			}
		}

		/// <summary>
		/// Подготовить сообщение об ошибке
		/// </summary>
		public string PrepareErrorMessage(object[] args)
		{
			// args[0] is replaced in the caller's array. An empty array throws
			// IndexOutOfRangeException here.
			if (args[0] is string)
			{
				string s = (string)args[0];
				if (IsTranslationExists(s))
				{
					args[0] = GetTranslation(s);
				}
			}
			string format = "";
			// Every argument is joined with a trailing space. For three args the format is "{0}
			// {1} {2} ", giving e.g. "Incorrect Id: 42 x ".
			for (int i = 0; i < args.Length; i++)
			{
				format = format + "{" + i.ToString() + "} ";
			}
			return string.Format(format, args);
		}

	}

}
