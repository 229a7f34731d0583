namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Настройщик ссылки на объекта.
	/// Позволяет выполнить настройку ссылки на объект после того, как все объекты зарегистрируются и будут доступны по ссылке.
	/// </summary>
    public interface IAdhocReferenceResolver
	{
		/// <summary>
		/// Разрешить ссылку на объект
		/// </summary>
		/// <param name="referencesHolder">Хранилище объектов, доступных по ссылкам</param>
        void ResolveReference(IAdhocReferencesHolder referencesHolder);
	}
}
