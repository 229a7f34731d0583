/*
 * Stores items that each carry an id. It keeps them in a list for lookup by position and for
 * enumeration in insertion order, and in a dictionary keyed by id for lookup by id. Add, Remove,
 * RemoveAt, RemoveById and Clear change both stores together so they stay in step, and ids are
 * unique within one collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public class P5AdhocCollection<T> : IEnumerable<T> where T : IIdentificable
    {
        //---- F I E L D S ---------
        
        /// <summary>
        /// Items stored in this collection.
        /// </summary>
        private List<T> items = new List<T>();
        
        /// <summary>
        /// Items index.
        /// </summary>
        private Dictionary<string, T> id2item = new Dictionary<string, T>();

        //---- P U B L I C ---------

        public int GetCount() 
        { 
            return items.Count; 
        }

        public T GetAt(int index)
        {
            return items[index];
        }

        public T GetById(string id)
        {
            T result;
            // An id that is not registered yields default(T), which is null for reference types,
            // rather than an exception.
            if (id2item.TryGetValue(id, out result))
                return result;
            return default(T);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public IEnumerator<T> GetEnum()
        {
            return items.GetEnumerator();
        }

        public void Add(T item)
        {
            if (item == null)
                AdhocError.Throw("Item can not be null.");

            // The duplicate check runs before either store is touched, so a repeated id never
            // reaches the list.
            if (id2item.ContainsKey(item.GetId()))
                AdhocError.Throw("Item already exists. Id=", item.GetId());
            
            items.Add(item);
            id2item.Add(item.GetId(), item);
        }

        public bool RemoveAt(int index)
        {
            // An index at or past Count yields false instead of an exception.
            if (index >= items.Count)
                return false;

            T item = items[index];
            id2item.Remove(item.GetId());
            items.Remove(item);
            return true;
        }

        public bool RemoveById(string id)
        {
            if (!id2item.ContainsKey(id))
                return false;
            T item = id2item[id];
            // Removal by id goes through Remove, so both stores are updated by one path.
            return Remove(item);
        }

        public bool Remove(T item)
        {
            if (!id2item.ContainsKey(item.GetId()))
                return false;
            id2item.Remove(item.GetId());
            items.Remove(item);
            return true;
        }

        public void Clear()
        {
            id2item.Clear();
            items.Clear();
        }
    }
}
