// Stand-in for Tizen.Pims.Contacts.ContactsRecord: keeps property values by id, refusing ids of another view (0xFFF00000) or of another type (0x000F0000: 1 bool, 2 int, 4 string).
using System;
using System.Collections.Generic;

namespace Tizen.Pims.Contacts
{
    /// <summary>
    /// Unlike Tizen's ContactsRecord, this stub is not IDisposable and has no child records.
    /// </summary>
    public class ContactsRecord
    {
        /// <summary>
        /// Only three views here; any other URI throws.
        /// </summary>
        private static readonly Dictionary<string, uint> Views = new Dictionary<string, uint>
        {
            { "tizen.contacts_view.name", 0x01100000 },
            { "tizen.contacts_view.number", 0x01200000 },
            { "tizen.contacts_view.image", 0x01E00000 },
        };
        private readonly uint _view;
        private readonly Dictionary<uint, object> _values = new Dictionary<uint, object>();

        public ContactsRecord(string viewUri)
        {
            if (viewUri == null || !Views.TryGetValue(viewUri, out _view))
                throw new ArgumentException("unknown view " + viewUri);
        }

        public void Set<T>(uint propertyId, T value)
        {
            Check<T>(propertyId);
            _values[propertyId] = value;
        }

        public T Get<T>(uint propertyId)
        {
            Check<T>(propertyId);
            return _values.TryGetValue(propertyId, out object value) ? (T)value : default(T);
        }

        private void Check<T>(uint propertyId)
        {
            Type type = (propertyId & 0x000F0000) switch
            {
                0x10000 => typeof(bool),
                0x20000 => typeof(int),
                0x40000 => typeof(string),
                _ => null,
            };
            if ((propertyId & 0xFFF00000) != _view || type != typeof(T))
                throw new ArgumentException($"property 0x{propertyId:X8} is not a {typeof(T).Name} property of this view");
        }
    }
}
