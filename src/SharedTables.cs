/*
 * Sets the assembly version and declares nine internal static hashtables that nothing here
 * initializes, so each starts null.
 */
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Security;

// Assembly code version for merged in version numbers
[assembly: AssemblyVersion("6.1.2")]

internal class SharedTables {
    internal static System.Collections.Hashtable Table1, Table2, Table3, Table4, Table5, Table6, Table7, Table8, Table9;
}
