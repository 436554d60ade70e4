/*
 * Builds and checks fixture records for the image, name and number contacts views used by the
 * contacts tests. Each class keeps four static property lists, two for create cases and two for
 * update cases, and fills them once in LoadTestData behind a testDataLoaded flag. CreateRecord
 * opens a new ContactsRecord on the view's URI and fills it from the list that the TestData value
 * selects. UpdateRecord fills a caller's record from an update list, and CompareRecord checks a
 * record against the first create list. CompareRecord never loads the lists itself, so a
 * CreateRecord or UpdateRecord call on the same class must come first.
 */
using Tizen.Pims.Contacts;
using System.Collections.Generic; // List

namespace Tizen.Pims.Contacts.Tests
{

/// <summary>
/// Fixture data for the image view: a type, a path and an is-default flag per case, plus a label in
/// the two update cases.
/// </summary>
internal class ImageView
{
/// <summary>
/// Each list pairs property ids with values for one case (C1, C2, U1, U2); the lists stay empty
/// until LoadTestData runs and are shared by every caller for the life of the process.
/// </summary>
private static List<ContactsTestHelper.Property> ImageC1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> ImageC2 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> ImageU1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> ImageU2 = new List<ContactsTestHelper.Property>();

/// <summary>
/// Set to true only after all four lists are filled, so a second LoadTestData call returns at once
/// instead of appending the same properties again.
/// </summary>
private static bool testDataLoaded = false;

/// <summary>
/// The create values differ from the update values here (0 against 1), so a compare after an update
/// can tell which set the record holds.
/// </summary>
private const int ImageTypeC1 = 0;
private const int ImageTypeU1 = 1;
private const int ImageTypeC2 = 0;
private const int ImageTypeU2 = 1;
/// <summary>
/// Labels exist only for the update cases; the create lists never set the label property.
/// </summary>
private const string ImageLabelU1 = "LABEL_U";
private const string ImageLabelU2 = "LABEL_U2";
/// <summary>
/// Is-default flips from false in the create cases to true in the update cases, so the update
/// visibly changes this field.
/// </summary>
private const bool ImageIsDefaultC1 = false;
private const bool ImageIsDefaultU1 = true;
private const bool ImageIsDefaultC2 = false;
private const bool ImageIsDefaultU2 = true;

/// <summary>
/// Appends three properties to each create list and four to each update list; without the flag
/// guard each call would append duplicates, for example ImageC1 growing from 3 to 6 entries on a
/// second call.
/// </summary>
static void LoadTestData()
{
    // Early exit keeps the lists at their first contents however many times CreateRecord or
    // UpdateRecord run.
    if (testDataLoaded)
        return;

    ImageC1.Add(new ContactsTestHelper.Property(31588354, ImageTypeC1)/*CONTACTS_IMAGE_VIEW_PROPERTY_TYPE*/);
    // The path value comes from ContactsTestHelper.ImageC1, not from a constant in this class.
    ImageC1.Add(new ContactsTestHelper.Property(31719428, ContactsTestHelper.ImageC1)/*CONTACTS_IMAGE_VIEW_PROPERTY_PATH*/);
    ImageC1.Add(new ContactsTestHelper.Property(31522821, ImageIsDefaultC1)/*CONTACTS_IMAGE_VIEW_PROPERTY_IS_DEFAULT*/);

    ImageC2.Add(new ContactsTestHelper.Property(31588354, ImageTypeC2)/*CONTACTS_IMAGE_VIEW_PROPERTY_TYPE*/);
    ImageC2.Add(new ContactsTestHelper.Property(31719428, ContactsTestHelper.ImageC2)/*CONTACTS_IMAGE_VIEW_PROPERTY_PATH*/);
    ImageC2.Add(new ContactsTestHelper.Property(31522821, ImageIsDefaultC2)/*CONTACTS_IMAGE_VIEW_PROPERTY_IS_DEFAULT*/);

    ImageU1.Add(new ContactsTestHelper.Property(31588354, ImageTypeU1)/*CONTACTS_IMAGE_VIEW_PROPERTY_TYPE*/);
    ImageU1.Add(new ContactsTestHelper.Property(31719428, ContactsTestHelper.ImageU1)/*CONTACTS_IMAGE_VIEW_PROPERTY_PATH*/);
    ImageU1.Add(new ContactsTestHelper.Property(31522821, ImageIsDefaultU1)/*CONTACTS_IMAGE_VIEW_PROPERTY_IS_DEFAULT*/);
    // The fourth property, the label, is what makes the update lists longer than the create lists.
    ImageU1.Add(new ContactsTestHelper.Property(31719427, ImageLabelU1)/*CONTACTS_IMAGE_VIEW_PROPERTY_LABEL*/);

    ImageU2.Add(new ContactsTestHelper.Property(31588354, ImageTypeU2)/*CONTACTS_IMAGE_VIEW_PROPERTY_TYPE*/);
    ImageU2.Add(new ContactsTestHelper.Property(31719428, ContactsTestHelper.ImageU2)/*CONTACTS_IMAGE_VIEW_PROPERTY_PATH*/);
    ImageU2.Add(new ContactsTestHelper.Property(31522821, ImageIsDefaultU2)/*CONTACTS_IMAGE_VIEW_PROPERTY_IS_DEFAULT*/);
    ImageU2.Add(new ContactsTestHelper.Property(31719427, ImageLabelU2)/*CONTACTS_IMAGE_VIEW_PROPERTY_LABEL*/);

    // Set last, after all lists are built.
    testDataLoaded = true;
}

/// <summary>
/// Returns a new record on the image view URI, filled from the list matching testData; all four
/// TestData values shown are accepted, and any other value throws before a record is returned.
/// </summary>
internal static ContactsRecord CreateRecord(ContactsTestHelper.TestData testData)
{
    // Ensures the lists are filled before one is handed to FillRecord; without it the record would
    // be filled from an empty list.
    LoadTestData();

    // The string passed here is the view URI that decides which view the record belongs to.
    ContactsRecord record = new ContactsRecord("tizen.contacts_view.image");
    if (ContactsTestHelper.TestData.Create1 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageC1);
    }
    else if (ContactsTestHelper.TestData.Create2 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageC2);
    }
    else if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageU2);
    }
    else
    {
        // Unknown TestData values throw InvalidOperationException with the value's text in the
        // message.
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }

    return record;
}

/// <summary>
/// Fills an existing record, owned by the caller, from ImageU1 or ImageU2; only Update1 and Update2
/// are accepted, so Create1 or Create2 throw here.
/// </summary>
internal static void UpdateRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    LoadTestData();

    if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, ImageU2);
    }
    else
    {
        // Reached for the create values too, since only the update lists can be applied to an
        // existing record.
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

/// <summary>
/// Checks the record only against ImageC1 and does not call LoadTestData, so if no create or update
/// call ran first, ImageC1 is still empty when passed to ContactsTestHelper.CompareRecord.
/// </summary>
internal static void CompareRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    if (testData == ContactsTestHelper.TestData.Create1)
    {
        ContactsTestHelper.CompareRecord(record, ImageC1);
    }
    else
    {
        // Every TestData value other than Create1 throws, including Update1 and Update2.
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

}

/// <summary>
/// Fixture data for the name view: eight string properties per case, with the same set of property
/// ids in all four lists.
/// </summary>
internal class NameView
{
/// <summary>
/// Four lists, one per case, filled lazily by LoadTestData and shared across calls.
/// </summary>
private static List<ContactsTestHelper.Property> NameC1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NameC2 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NameU1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NameU2 = new List<ContactsTestHelper.Property>();

/// <summary>
/// Guards LoadTestData so the lists are filled once.
/// </summary>
private static bool testDataLoaded = false;

/// <summary>
/// Every name field has a distinct value per case, such as FIRST_C for C1 and FIRST_U for U1, so
/// any field left unchanged by an update shows up in a compare.
/// </summary>
private const string NameFirstC1 = "FIRST_C";
private const string NameFirstU1 = "FIRST_U";
private const string NameFirstC2 = "FIRST_C2";
private const string NameFirstU2 = "FIRST_U2";
private const string NameLastC1 = "LAST_C";
private const string NameLastU1 = "LAST_U";
private const string NameLastC2 = "LAST_C2";
private const string NameLastU2 = "LAST_U2";
private const string NameAdditionC1 = "ADDITION_C";
private const string NameAdditionU1 = "ADDITION_U";
private const string NameAdditionC2 = "ADDITION_C2";
private const string NameAdditionU2 = "ADDITION_U2";
private const string NameSuffixC1 = "SUFFIX_C";
private const string NameSuffixU1 = "SUFFIX_U";
private const string NameSuffixC2 = "SUFFIX_C2";
private const string NameSuffixU2 = "SUFFIX_U2";
private const string NamePrefixC1 = "PREFIX_C";
private const string NamePrefixU1 = "PREFIX_U";
private const string NamePrefixC2 = "PREFIX_C2";
private const string NamePrefixU2 = "PREFIX_U2";
private const string NamePhoneticFirstC1 = "PHONETIC_FIRST_C";
private const string NamePhoneticFirstU1 = "PHONETIC_FIRST_U";
private const string NamePhoneticFirstC2 = "PHONETIC_FIRST_C2";
private const string NamePhoneticFirstU2 = "PHONETIC_FIRST_U2";
private const string NamePhoneticMiddleC1 = "PHONETIC_MIDDLE_C";
private const string NamePhoneticMiddleU1 = "PHONETIC_MIDDLE_U";
private const string NamePhoneticMiddleC2 = "PHONETIC_MIDDLE_C2";
private const string NamePhoneticMiddleU2 = "PHONETIC_MIDDLE_U2";
private const string NamePhoneticLastC1 = "PHONETIC_LAST_C";
private const string NamePhoneticLastU1 = "PHONETIC_LAST_U";
private const string NamePhoneticLastC2 = "PHONETIC_LAST_C2";
private const string NamePhoneticLastU2 = "PHONETIC_LAST_U2";

/// <summary>
/// Unlike ImageView, this loader is internal, so test code can fill the lists before calling
/// CompareRecord; it appends eight properties to each list once.
/// </summary>
internal static void LoadTestData()
{
    if (testDataLoaded)
        return;

    // C1 is the only list that CompareRecord checks.
    NameC1.Add(new ContactsTestHelper.Property(18087938, NameFirstC1)/*CONTACTS_NAME_VIEW_PROPERTY_FIRST*/);
    NameC1.Add(new ContactsTestHelper.Property(18087939, NameLastC1)/*CONTACTS_NAME_VIEW_PROPERTY_LAST*/);
    NameC1.Add(new ContactsTestHelper.Property(18087940, NameAdditionC1)/*CONTACTS_NAME_VIEW_PROPERTY_ADDITION*/);
    NameC1.Add(new ContactsTestHelper.Property(18087941, NameSuffixC1)/*CONTACTS_NAME_VIEW_PROPERTY_SUFFIX*/);
    NameC1.Add(new ContactsTestHelper.Property(18087942, NamePrefixC1)/*CONTACTS_NAME_VIEW_PROPERTY_PREFIX*/);
    NameC1.Add(new ContactsTestHelper.Property(18087943, NamePhoneticFirstC1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_FIRST*/);
    NameC1.Add(new ContactsTestHelper.Property(18087944, NamePhoneticMiddleC1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_MIDDLE*/);
    NameC1.Add(new ContactsTestHelper.Property(18087945, NamePhoneticLastC1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_LAST*/);

    NameC2.Add(new ContactsTestHelper.Property(18087938, NameFirstC2)/*CONTACTS_NAME_VIEW_PROPERTY_FIRST*/);
    NameC2.Add(new ContactsTestHelper.Property(18087939, NameLastC2)/*CONTACTS_NAME_VIEW_PROPERTY_LAST*/);
    NameC2.Add(new ContactsTestHelper.Property(18087940, NameAdditionC2)/*CONTACTS_NAME_VIEW_PROPERTY_ADDITION*/);
    NameC2.Add(new ContactsTestHelper.Property(18087941, NameSuffixC2)/*CONTACTS_NAME_VIEW_PROPERTY_SUFFIX*/);
    NameC2.Add(new ContactsTestHelper.Property(18087942, NamePrefixC2)/*CONTACTS_NAME_VIEW_PROPERTY_PREFIX*/);
    NameC2.Add(new ContactsTestHelper.Property(18087943, NamePhoneticFirstC2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_FIRST*/);
    NameC2.Add(new ContactsTestHelper.Property(18087944, NamePhoneticMiddleC2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_MIDDLE*/);
    NameC2.Add(new ContactsTestHelper.Property(18087945, NamePhoneticLastC2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_LAST*/);

    // The update lists carry the same eight ids as the create lists, so an update overwrites every
    // field set at create time.
    NameU1.Add(new ContactsTestHelper.Property(18087938, NameFirstU1)/*CONTACTS_NAME_VIEW_PROPERTY_FIRST*/);
    NameU1.Add(new ContactsTestHelper.Property(18087939, NameLastU1)/*CONTACTS_NAME_VIEW_PROPERTY_LAST*/);
    NameU1.Add(new ContactsTestHelper.Property(18087940, NameAdditionU1)/*CONTACTS_NAME_VIEW_PROPERTY_ADDITION*/);
    NameU1.Add(new ContactsTestHelper.Property(18087941, NameSuffixU1)/*CONTACTS_NAME_VIEW_PROPERTY_SUFFIX*/);
    NameU1.Add(new ContactsTestHelper.Property(18087942, NamePrefixU1)/*CONTACTS_NAME_VIEW_PROPERTY_PREFIX*/);
    NameU1.Add(new ContactsTestHelper.Property(18087943, NamePhoneticFirstU1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_FIRST*/);
    NameU1.Add(new ContactsTestHelper.Property(18087944, NamePhoneticMiddleU1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_MIDDLE*/);
    NameU1.Add(new ContactsTestHelper.Property(18087945, NamePhoneticLastU1)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_LAST*/);

    NameU2.Add(new ContactsTestHelper.Property(18087938, NameFirstU2)/*CONTACTS_NAME_VIEW_PROPERTY_FIRST*/);
    NameU2.Add(new ContactsTestHelper.Property(18087939, NameLastU2)/*CONTACTS_NAME_VIEW_PROPERTY_LAST*/);
    NameU2.Add(new ContactsTestHelper.Property(18087940, NameAdditionU2)/*CONTACTS_NAME_VIEW_PROPERTY_ADDITION*/);
    NameU2.Add(new ContactsTestHelper.Property(18087941, NameSuffixU2)/*CONTACTS_NAME_VIEW_PROPERTY_SUFFIX*/);
    NameU2.Add(new ContactsTestHelper.Property(18087942, NamePrefixU2)/*CONTACTS_NAME_VIEW_PROPERTY_PREFIX*/);
    NameU2.Add(new ContactsTestHelper.Property(18087943, NamePhoneticFirstU2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_FIRST*/);
    NameU2.Add(new ContactsTestHelper.Property(18087944, NamePhoneticMiddleU2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_MIDDLE*/);
    NameU2.Add(new ContactsTestHelper.Property(18087945, NamePhoneticLastU2)/*CONTACTS_NAME_VIEW_PROPERTY_PHONETIC_LAST*/);

    // Marks the lists as filled so repeated calls do not append duplicates.
    testDataLoaded = true;
}

/// <summary>
/// Returns a new name-view record filled from NameC1, NameC2, NameU1 or NameU2 according to
/// testData, and throws for any other value.
/// </summary>
internal static ContactsRecord CreateRecord(ContactsTestHelper.TestData testData)
{
    LoadTestData();

    // Name view URI; the record is created empty and then filled.
    ContactsRecord record = new ContactsRecord("tizen.contacts_view.name");
    if (ContactsTestHelper.TestData.Create1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameC1);
    }
    else if (ContactsTestHelper.TestData.Create2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameC2);
    }
    else if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameU2);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }

    return record;
}

/// <summary>
/// Applies NameU1 or NameU2 to the caller's record; other values throw InvalidOperationException.
/// </summary>
internal static void UpdateRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    LoadTestData();

    if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NameU2);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

/// <summary>
/// Compares only against NameC1 and does not load the lists itself; calling LoadTestData or
/// CreateRecord first makes sure NameC1 holds its eight properties.
/// </summary>
internal static void CompareRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    if (testData == ContactsTestHelper.TestData.Create1)
    {
        ContactsTestHelper.CompareRecord(record, NameC1);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

}

/// <summary>
/// Fixture data for the number view: a type and a number per case, plus a label in the two update
/// cases.
/// </summary>
internal class NumberView
{
/// <summary>
/// Four per-case lists filled once by LoadTestData.
/// </summary>
private static List<ContactsTestHelper.Property> NumberC1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NumberC2 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NumberU1 = new List<ContactsTestHelper.Property>();
private static List<ContactsTestHelper.Property> NumberU2 = new List<ContactsTestHelper.Property>();

/// <summary>
/// Guards LoadTestData so the lists are filled once.
/// </summary>
private static bool testDataLoaded = false;

/// <summary>
/// Type goes from 2 in the create cases to 1 in the update cases, so an update changes it.
/// </summary>
private const int NumberTypeC1 = 2;
private const int NumberTypeU1 = 1;
private const int NumberTypeC2 = 2;
private const int NumberTypeU2 = 1;
/// <summary>
/// Labels appear only in the update lists.
/// </summary>
private const string NumberLabelU1 = "LABEL_U";
private const string NumberLabelU2 = "LABEL_U2";
/// <summary>
/// Each case has its own number string, so a compare tells C1, C2, U1 and U2 apart.
/// </summary>
private const string NumberDataC1 = "010-1111-1111";
private const string NumberDataU1 = "010-2222-2222";
private const string NumberDataC2 = "010-3333-3333";
private const string NumberDataU2 = "010-4444-4444";

/// <summary>
/// Internal like NameView's loader; adds two properties to each create list and three to each
/// update list, once.
/// </summary>
internal static void LoadTestData()
{
    if (testDataLoaded)
        return;

    NumberC1.Add(new ContactsTestHelper.Property(19005442, NumberTypeC1)/*CONTACTS_NUMBER_VIEW_PROPERTY_TYPE*/);
    NumberC1.Add(new ContactsTestHelper.Property(19136517, NumberDataC1)/*CONTACTS_NUMBER_VIEW_PROPERTY_NUMBER*/);

    NumberC2.Add(new ContactsTestHelper.Property(19005442, NumberTypeC2)/*CONTACTS_NUMBER_VIEW_PROPERTY_TYPE*/);
    NumberC2.Add(new ContactsTestHelper.Property(19136517, NumberDataC2)/*CONTACTS_NUMBER_VIEW_PROPERTY_NUMBER*/);

    NumberU1.Add(new ContactsTestHelper.Property(19005442, NumberTypeU1)/*CONTACTS_NUMBER_VIEW_PROPERTY_TYPE*/);
    NumberU1.Add(new ContactsTestHelper.Property(19136517, NumberDataU1)/*CONTACTS_NUMBER_VIEW_PROPERTY_NUMBER*/);
    // The label is the third property that only the update lists carry.
    NumberU1.Add(new ContactsTestHelper.Property(19136515, NumberLabelU1)/*CONTACTS_NUMBER_VIEW_PROPERTY_LABEL*/);

    NumberU2.Add(new ContactsTestHelper.Property(19005442, NumberTypeU2)/*CONTACTS_NUMBER_VIEW_PROPERTY_TYPE*/);
    NumberU2.Add(new ContactsTestHelper.Property(19136517, NumberDataU2)/*CONTACTS_NUMBER_VIEW_PROPERTY_NUMBER*/);
    NumberU2.Add(new ContactsTestHelper.Property(19136515, NumberLabelU2)/*CONTACTS_NUMBER_VIEW_PROPERTY_LABEL*/);

    // Marks the lists as filled so repeated calls do not append duplicates.
    testDataLoaded = true;
}

/// <summary>
/// Returns a new number-view record filled from the list chosen by testData, and throws for any
/// value outside the four cases.
/// </summary>
internal static ContactsRecord CreateRecord(ContactsTestHelper.TestData testData)
{
    LoadTestData();

    // Number view URI passed to the ContactsRecord constructor.
    ContactsRecord record = new ContactsRecord("tizen.contacts_view.number");
    if (ContactsTestHelper.TestData.Create1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberC1);
    }
    else if (ContactsTestHelper.TestData.Create2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberC2);
    }
    else if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberU2);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }

    return record;
}

/// <summary>
/// Fills the caller's record from NumberU1 or NumberU2; Create1 and Create2 throw, as in the other
/// two classes.
/// </summary>
internal static void UpdateRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    LoadTestData();

    if (ContactsTestHelper.TestData.Update1 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberU1);
    }
    else if (ContactsTestHelper.TestData.Update2 == testData)
    {
        ContactsTestHelper.FillRecord(record, NumberU2);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

/// <summary>
/// Checks only against NumberC1 and, like the other CompareRecord methods, depends on an earlier
/// load to make that list non-empty.
/// </summary>
internal static void CompareRecord(ContactsRecord record, ContactsTestHelper.TestData testData)
{
    if (testData == ContactsTestHelper.TestData.Create1)
    {
        ContactsTestHelper.CompareRecord(record, NumberC1);
    }
    else
    {
        throw new global::System.InvalidOperationException("Invalid testData" + testData.ToString());
    }
}

}

}
