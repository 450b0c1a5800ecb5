using SQLite;

namespace IxdaNia.Models;

/// <summary>A code with its text: a district (kept in LocalDatabase), a category or a program.</summary>
public class CodeItem
{
    [PrimaryKey]
    public string Code { get; set; }

    public string Description { get; set; }

    public bool Active { get; set; } = true;

    public override string ToString() => Description;
}

public class FAQ
{
    public string Question { get; set; }
    public string Answer { get; set; }
}

public class HistoryInfo
{
    public string TrackingNumber { get; set; }
    public string UploadedDate { get; set; }
    public string DocCategory { get; set; }
    public string District { get; set; }
}

public class Language
{
    public string LanguageName { get; set; }
    public System.Globalization.CultureInfo LanguageCulture { get; set; }
}

/// <summary>The signed-in user, built from the sign-in claims.</summary>
public class UserProfile
{
    public string Name { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
}
