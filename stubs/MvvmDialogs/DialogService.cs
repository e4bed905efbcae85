// Stand-in for the MvvmDialogs package, whose namespace no registry serves; the program's start
// hands this to MainViewModel.
namespace MvvmDialogs;

/// <summary>
/// The dialog service that the program's start creates.
/// </summary>
public class DialogService : IDialogService
{
}
