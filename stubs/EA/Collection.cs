// Stand-in for Enterprise Architect's automation API (Interop.EA): EA.Collection, the list type of every
// child list of the model. AddNew and GetAt return dynamic, as EA's embedded interop types do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public class Collection : IEnumerable
    {
        private readonly Func<List<object>> items;
        private readonly Func<string, string, object> create;
        private readonly Action<object> remove;

        internal Collection(Func<List<object>> items, Func<string, string, object> create, Action<object> remove)
        {
            this.items = items;
            this.create = create;
            this.remove = remove;
        }

        internal static Collection Of<T>(List<object> list, Func<string, string, T> create, Action<T> removed = null)
        {
            return new Collection(() => list,
                (name, type) => { var item = create(name, type); list.Add(item); return item; },
                item => { list.Remove(item); removed?.Invoke((T)item); });
        }

        public short Count => (short)items().Count;

        public dynamic AddNew(string Name, string Type) => create(Name, Type);

        public dynamic GetAt(short index) => items()[index];

        public void DeleteAt(short index, bool Refresh) => remove(items()[index]);

        public void Refresh() { }

        public IEnumerator GetEnumerator() => items().ToArray().GetEnumerator();
    }
}
