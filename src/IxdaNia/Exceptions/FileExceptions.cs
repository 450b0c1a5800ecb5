namespace IxdaNia.Exceptions;

/// <summary>The picked file is not a PDF, JPG, JPEG or PNG.</summary>
public class InvalidFileException : Exception
{
}

/// <summary>The picked file holds no bytes.</summary>
public class EmptyFileException(string message) : Exception(message)
{
}

/// <summary>The files of one submission would pass the size limit.</summary>
public class FileSizeLimitException(string message) : Exception(message)
{
}
