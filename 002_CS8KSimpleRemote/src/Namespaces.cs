// Namespaces that the files import and that hold nothing this program uses.
namespace Common.CVStudio
{
}

namespace ExcelAPI
{
}
