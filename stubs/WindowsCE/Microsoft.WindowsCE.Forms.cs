// Stand-in for Microsoft.WindowsCE.Forms, an assembly of the .NET Compact Framework that no registry serves.
// POSSession names the namespace in a using line but uses none of its types, so only the namespace is declared.
namespace Microsoft.WindowsCE.Forms
{
}
