/*
 * Contract for converters that load content and return file bytes by id.
 */
namespace ImportExport.Managers.Converters.FileContentConverter
{
    internal interface IFileContentToConverter
    {

        bool Load(bool IsRealExport);

        byte[] GetFileData(int id);

    }
}
