// Stand-in for the MvvmDialogs package, whose namespace no registry serves. The program calls no
// member of it yet; it only hands the service to its view models.
namespace MvvmDialogs;

/// <summary>
/// Opens dialogs on behalf of view models.
/// </summary>
public interface IDialogService
{
}
