using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Represents named adhoc item.
    /// </summary>
    public abstract class P5AdhocNamedItem : IAdhocNamedItem, IIdentificable
    {
        //---- F I E L D S --------
        
        /// <summary>
        /// Имя
        /// </summary>
        private string name;

        /// <summary>
        /// Описание
        /// </summary>
        private string description;
        
        /// <summary>
        /// Идентификатор.
        /// </summary>
        private string id = AdhocIdGenerator.INST.GenerateId();

        //----  P U B L I C   -----

        public string GetId()
        {
            // Each item gets a fresh id from AdhocIdGenerator at construction; SetId replaces it,
            // for example when loading saved ids.
            return id;
        }

        /// <summary>
        /// Changing the id of an item that is already in a P5AdhocCollection does not update that
        /// collection's id index, so lookups by the new id miss it.
        /// </summary>
        public void SetId(string id)
        {
            this.id = id;
        }

        public string GetName()
        {
            return name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetDescription()
        {
            return description;
        }

        public void SetDescription(string description)
        {
            this.description = description;
        }
    }
}
