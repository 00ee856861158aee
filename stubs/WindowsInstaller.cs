// Stand-in for Windows Installer's COM types (msi.dll), which come with Windows and no package
// serves: only the members ReadMSIPropertyTask calls. On Windows, COM hands the object in.
namespace WindowsInstaller
{
    public interface Installer
    {
        Database OpenDatabase(string path, object openMode);
    }

    public interface Database
    {
        View OpenView(string sql);
    }

    public interface View
    {
        void Execute(Record parameters);

        Record Fetch();

        void Close();
    }

    public interface Record
    {
        string[] StringData { get; }
    }
}
