/*
 * Calls three record views' static methods inside the test process, without starting any program,
 * using one shared Check per view. Each view is given the uint id that its string property is read
 * with, together with that property's expected values.
 */
using System;
using NUnit.Framework;
using TestData = Tizen.Pims.Contacts.Tests.ContactsTestHelper.TestData;

namespace Tizen.Pims.Contacts.Tests
{
    // 023: each of view.cs's views creates a record, compares it with its data, then updates it (a string property: its created, then its updated value).
    public class ContactsViewTests
    {
        [Test]
        public void ViewsCreateCompareAndUpdateRecords()
        {
            // The expected image strings come from the helper's ImageC1 and ImageU1 rather than
            // literals.
            Check(ImageView.CreateRecord, ImageView.UpdateRecord, ImageView.CompareRecord, 31719428, ContactsTestHelper.ImageC1, ContactsTestHelper.ImageU1);
            Check(NameView.CreateRecord, NameView.UpdateRecord, NameView.CompareRecord, 18087938, "FIRST_C", "FIRST_U");
            Check(NumberView.CreateRecord, NumberView.UpdateRecord, NumberView.CompareRecord, 19136517, "010-1111-1111", "010-2222-2222");
        }

        /// <summary>
        /// Compare runs against Create1 before any read. Update is given the same record object, so
        /// the second Get reads the record as update left it.
        /// </summary>
        private static void Check(Func<TestData, ContactsRecord> create, Action<ContactsRecord, TestData> update, Action<ContactsRecord, TestData> compare, uint id, string created, string updated)
        {
            ContactsRecord record = create(TestData.Create1);
            compare(record, TestData.Create1);
            Assert.AreEqual(created, record.Get<string>(id));
            update(record, TestData.Update1);
            Assert.AreEqual(updated, record.Get<string>(id));
        }
    }
}
