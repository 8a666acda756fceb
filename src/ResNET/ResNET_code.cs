using System.Resources;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging; 
using System.Runtime.Remoting.Contexts; 
using System.Runtime.Remoting.Channels; 
using System.Runtime.Remoting.Proxies; 
using System.Runtime.Remoting;
using System.Security.Permissions;

namespace ResNET
{}
