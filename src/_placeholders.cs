// TEMPORARY: empty declarations so the compiler reaches method bodies. Each owner deletes its line when writing the real class.
namespace AppEnvironment { public class AppEnvironment {} }
namespace BackgroundTasks { public class WorkResult {} public class ProgressReport {} public class Logger {} }
namespace Documents { public class DocumentFile {} public enum EntryCategory {} public enum FileKind {} public class FileFilterHelper {} public class TextConverter {} }
namespace JavaVersionReader { public class BrowserLauncher {} public class ShellRunner {} public class FileScanner {} public class FileTextReader {} public class ArchiveTools {} }
namespace App.Messaging { public class MessageBoxHelper {} }
namespace Localization { public class Localizer {} public class LanguageInfo {} }
namespace LanguageFiles { public class LanguageFileStore {} }
namespace Trees { public class CategoryTreeView : System.Windows.Forms.TreeView {} public class FileNode : System.Windows.Forms.TreeNode {} }
namespace Panels { public class CollapsiblePanel : System.Windows.Forms.Panel {} }
namespace Splitters { public class PanelSplitter : System.Windows.Forms.Splitter {} }
namespace Workspace { public class ResizableSplitContainer : System.Windows.Forms.SplitContainer {} }
namespace Controls { public class CustomTabControl : System.Windows.Forms.TabControl {} public class FlatStyleButton : System.Windows.Forms.Button {} }
namespace Editors { public class EditorTextBox {} }
namespace Editors2 { public class EditorTabControl : Controls.CustomTabControl {} }
namespace FileInfoViews { public class AudioPlayer {} }
namespace ApkIde.Project { public class ApkProject {} public class RenameDialog : System.Windows.Forms.Form {} public class ImageInfoDialog : System.Windows.Forms.Form {} }
namespace SearchModel { public class IncludeRule {} public class TextRange {} }
namespace FileSearch { public class FileSearcher {} public class ReplaceTask {} public class ReplaceResult {} }
namespace FileTypes { public class FileTypesSelectDialog : System.Windows.Forms.Form {} }
namespace SearchPanes { public class TextEditorForm : System.Windows.Forms.Form {} }
namespace TreeBrowser { public class NodeTreeView : System.Windows.Forms.TreeView {} public class DirectoryNodeBase : System.Windows.Forms.TreeNode {} public class ShellFileNode : DirectoryNodeBase {} }
namespace SdkValidation { public class ToolValidator {} public class SdkLocator {} }
namespace ApkIdeOptions { public class OptionsDialog : System.Windows.Forms.Form {} }
namespace NetUtilities { public class IpAddressValidator {} public class AsyncRunner {} }
namespace XmlSettings { public class ConfigFile {} public class ConfigNode {} public class PasswordCipher {} }
namespace Workbench { public class RecycleDialog : System.Windows.Forms.Form {} }
namespace Net.Raldevan.ApkIDE.Properties { public class Resources {} }
namespace SkinSharp { public class SkinH_Net {} }
namespace GongSolutions.Shell { public class ShellItem {} public class ShellContextMenu {} }
namespace ThoughtWorks.QRCode.Codec { public class QRCodeEncoder { public enum ERROR_CORRECTION { L, M, Q, H } } public class QRCodeDecoder {} }
namespace ThoughtWorks.QRCode.Codec.Data { public class QRCodeBitmapImage {} }
namespace ConsoleControl { public class TerminalControl : System.Windows.Forms.UserControl {} }
