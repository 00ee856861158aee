/*
 * Looks up one property in a Windows Installer package and returns its value through the Result
 * output. It creates the Windows Installer COM automation object, opens the package named by
 * MSIFileName, and walks every row of its Property table. Execute returns false when no row's name
 * equals PropertyName. The view and database COM objects are released in the finally block.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace TV4Home.MsBuildTasks
{
    public class ReadMSIPropertyTask :
        Task
    {
        [Required]
        public string MSIFileName { get; set; }

        [Required]
        public string PropertyName { get; set; }

        [Output]
        public string Result { get; set; }

        public override bool Execute()
        {
            Type installerType =
                Type.GetTypeFromProgID("WindowsInstaller.Installer");
            var installer =
                (WindowsInstaller.Installer) Activator.CreateInstance(installerType);
            WindowsInstaller.Database db =
                installer.OpenDatabase(MSIFileName, 0);

            WindowsInstaller.View view = db.OpenView("SELECT Property,Value FROM Property");

            try
            {
                view.Execute(null);
                WindowsInstaller.Record rec;
                // Fetch returns null after the last row, which ends the loop.
                while ((rec = view.Fetch()) != null)
                {
                    // StringData indexes are 1-based and follow the SELECT column order, so field
                    // 1 is Property and field 2 is Value. The == comparison is ordinal and
                    // case-sensitive.
                    if (rec.StringData[1] == PropertyName)
                    {
                        Result = rec.StringData[2];
                        return true;
                    }
                }

                // Result stays unset here, and MSBuild treats a false return as task failure.
                return false;
            }
            finally
            {
                // Closing the view and releasing both handles unlocks the package file.
                view.Close();
                Marshal.ReleaseComObject(view);
                Marshal.ReleaseComObject(db);
            }
        }
    }
}
