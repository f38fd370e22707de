namespace ScopeViewer
{
    /// <summary>
    /// A window whose waveform can be written as a CSV file.
    /// </summary>
    public interface IExportCsv
    {
        void ExportCsv(string path);
    }

    /// <summary>
    /// A window whose colours can be changed through View > Color scheme.
    /// </summary>
    public interface IColorScheme
    {
    }

    /// <summary>
    /// A window that auto refresh reads again from the instrument at each interval.
    /// </summary>
    public interface IAutoRefresh
    {
    }
}
