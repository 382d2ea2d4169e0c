/*
 * Caches values produced by a creator function per key. Reads take no lock, and additions copy the
 * dictionary under a lock and then swap the reference.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	internal class ThreadSafeStore<TKey, TValue>
	{
		private Dictionary<TKey, TValue> _store;
		private readonly Func<TKey, TValue> _creator;
		private readonly object _lock = new object();

		public ThreadSafeStore(Func<TKey, TValue> creator)
		{
			if(creator == null) {
				throw new ArgumentNullException("creator");
			}
			_creator = creator;
		}

		/// <summary>
		/// Lock-free read path; a miss falls through to AddValue.
		/// </summary>
		public TValue Get(TKey key)
		{
			if(_store == null) {
				return AddValue(key);
			}

			TValue value;
			if(!_store.TryGetValue(key, out value)) {
				return AddValue(key);
			}
			return value;
		}

		private TValue AddValue(TKey key)
		{
			// The creator runs outside the lock, so two threads can create a value for the same
			// key. The first value stored is the one every caller gets back.
			TValue value = _creator(key);

			lock(_lock) {
				if(_store == null) {
					_store = new Dictionary<TKey, TValue>();
					_store[key] = value;
				} else {
					// another thread may have added the value in the meantime
					TValue existingValue;
					if(_store.TryGetValue(key, out existingValue)) {
						return existingValue;
					}

					// copy on write so readers never see a dictionary being modified
					Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
					newStore[key] = value;
					_store = newStore;
				}

				return value;
			}
		}
	}
}
