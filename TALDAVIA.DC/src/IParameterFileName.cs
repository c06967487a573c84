/*
 * Settings for a file-picker parameter: the chosen file name plus dialog options such as filter,
 * initial directory, title and read-only handling.
 */
namespace TALDAVIA.DC
{
    public interface IParameterFileName
    {
        string FileName { get; set; }

        string Filter { get; set; }

        int FilterIndex { get; set; }

        string InitialDirectory { get; set; }

        bool ReadOnlyChecked { get; set; }

        bool RestoreDirectory { get; set; }

        bool ShowReadOnly { get; set; }

        string Title { get; set; }

        bool ValidateNames { get; set; }
    }
}
