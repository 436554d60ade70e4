/*
 * Holds the image paths and data-set names the contacts suite uses, and a Property that pairs a
 * property id with a value. FillRecord writes each value into a record, and CompareRecord reads
 * each one back. Both choose bool, int, or otherwise string from the value's runtime type, so the
 * two stay consistent.
 */
using System.Collections.Generic;
using NUnit.Framework;

namespace Tizen.Pims.Contacts.Tests
{
    // 023's helper: the test data sets, a property id with its value, and filling / comparing a record with them.
    internal static class ContactsTestHelper
    {
        internal const string ImageC1 = "/opt/usr/home/owner/share/res/contacts/image_c1.png";
        internal const string ImageC2 = "/opt/usr/home/owner/share/res/contacts/image_c2.png";
        internal const string ImageU1 = "/opt/usr/home/owner/share/res/contacts/image_u1.png";
        internal const string ImageU2 = "/opt/usr/home/owner/share/res/contacts/image_u2.png";

        internal enum TestData
        {
            Create1,
            Create2,
            Update1,
            Update2,
        }

        internal class Property
        {
            internal Property(uint id, object value)
            {
                Id = id;
                Value = value;
            }

            internal uint Id { get; }

            internal object Value { get; }
        }

        internal static void FillRecord(ContactsRecord record, List<Property> properties)
        {
            foreach (Property property in properties)
            {
                // Any value that is neither bool nor int is cast to string, so a value of some
                // other type throws InvalidCastException here.
                if (property.Value is bool flag)
                    record.Set(property.Id, flag);
                else if (property.Value is int number)
                    record.Set(property.Id, number);
                else
                    record.Set(property.Id, (string)property.Value);
            }
        }

        internal static void CompareRecord(ContactsRecord record, List<Property> properties)
        {
            foreach (Property property in properties)
            {
                // The stored value's runtime type picks which typed Get is called, mirroring
                // FillRecord.
                object actual = property.Value is bool ? record.Get<bool>(property.Id) : property.Value is int ? record.Get<int>(property.Id) : record.Get<string>(property.Id);
                // The property id goes into the failure message, so a mismatch names the property
                // that differed.
                Assert.AreEqual(property.Value, actual, "property " + property.Id);
            }
        }
    }
}
