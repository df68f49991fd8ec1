/*
 * Registers this assembly for COM when it is installed and unregisters it when it is uninstalled,
 * through the installer framework that RunInstaller(true) opts the class into. Install runs the
 * base step, then COM registration, then RefreshArcCatalog. Uninstall first kills every running
 * ArcCatalog process, then runs the base step and the COM unregistration. If registration or
 * unregistration reports failure, an InstallException is thrown, which makes that step fail.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics;

namespace ReprojectionTool
{
    [RunInstaller (true) ]
    public class ReprojectionToolInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Created empty in InitializeComponent and disposed with the installer.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public ReprojectionToolInstaller ()
        {
            InitializeComponent ();
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose ();
                }
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
        }

        // Override the 'Install' method to register the assembly for COM.
        public override void Install (IDictionary stateSaver)
        {
            base.Install (stateSaver);
            RegistrationServices valReg = new RegistrationServices ();
            // SetCodeBase records the assembly's file path in its COM registration, so COM clients
            // can load it from where it was installed.
            if (!valReg.RegisterAssembly (this.GetType ().Assembly, AssemblyRegistrationFlags.SetCodeBase))
            {
                throw new InstallException ("Fail to register for COM");
            }

            //Refresh the ArcCatalog 
            this.RefreshArcCatalog ();
        }

        // Override the 'Uninstall' method to unregister the assembly.
        public override void Uninstall (IDictionary savedState)
        {
            //Terminate the ArcCatalog (must be called immediately before uninstallation)
            this.TerminateArcCatalog ();

            //Uninstallation
            base.Uninstall (savedState);
            RegistrationServices valReg = new RegistrationServices ();
            if (!valReg.UnregisterAssembly (this.GetType ().Assembly))
            {
                throw new InstallException ("Fail to unregister for COM");
            }
        }

        /// <summary>
        /// Terminate ArcCatalog
        /// </summary>
        private void TerminateArcCatalog ()
        {
            // An empty array, when no ArcCatalog is running, leaves the loop with nothing to do.
            Process [] valProcess = Process.GetProcessesByName ("ArcCatalog");
            foreach (Process p in valProcess)
            {
                p.Kill (); 
                p.CloseMainWindow ();
            }

        }

        /// <summary>
        /// Refresh ArcCatalog
        /// </summary>
        private void RefreshArcCatalog ()
        {
            Process [] valProcess = Process.GetProcessesByName ("ArcCatalog");
            foreach (Process p in valProcess)
            {
                p.Refresh ();
            }
        }


    }
}
