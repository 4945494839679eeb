// Stands in for COM activation, which can't be had here: Mono's AxHost never creates or attaches
// a control. ComHost does what the registry and AxHost do on Windows when the control is created.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Makes an AxHost wrapper with its control attached.
/// </summary>
public static class ComHost
{
    /// <summary>
    /// Makes the wrapper, creates the class whose [Guid] is the wrapper's CLSID among the
    /// assemblies that the wrapper's assembly references (as the registry maps a CLSID to its
    /// server), stores it as the AxHost's control and calls AttachInterfaces.
    /// </summary>
    public static T Create<T>() where T : AxHost, new()
    {
        T host = new T();
        Guid clsid = new Guid(typeof(T).GetCustomAttribute<AxHost.ClsidAttribute>().Value);
        Type server = typeof(T).Assembly.GetReferencedAssemblies()
            .Select(Assembly.Load)
            .SelectMany(assembly => assembly.GetTypes())
            .FirstOrDefault(type => type.IsClass && !type.IsAbstract && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == clsid);
        if (server == null)
        {
            throw new COMException("Class not registered: " + clsid.ToString("B"), unchecked((int)0x80040154));
        }
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(AxHost).GetField("instance", flags).SetValue(host, Activator.CreateInstance(server));
        typeof(AxHost).GetMethod("AttachInterfaces", flags).Invoke(host, null);
        return host;
    }
}
