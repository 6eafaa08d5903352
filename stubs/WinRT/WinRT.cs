// Stand-in for C#/WinRT's runtime (WinRT.Runtime): the COM side of the projection, on .NET's ComWrappers and IDynamicInterfaceCastable.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinRT
{
    /// <summary>
    /// A COM interface pointer and the reference held on it.
    /// </summary>
    public sealed class ObjectReference
    {
        public ObjectReference(IntPtr thisPtr) => ThisPtr = thisPtr;

        ~ObjectReference() => Marshal.Release(ThisPtr);

        public IntPtr ThisPtr { get; }
    }

    public interface IWinRTObject
    {
        ObjectReference GetObjectReferenceForType(RuntimeTypeHandle type);
    }

    /// <summary>
    /// A COM object as a managed caller holds it: a cast to a projected interface goes through the ABI interface of the same name.
    /// </summary>
    public sealed class ComObject : IWinRTObject, IDynamicInterfaceCastable
    {
        private readonly IntPtr identity;

        internal ComObject(IntPtr identity)
        {
            this.identity = identity;
            Marshal.AddRef(identity);
        }

        ~ComObject() => Marshal.Release(identity);

        public ObjectReference GetObjectReferenceForType(RuntimeTypeHandle type)
        {
            ExceptionHelpers.ThrowExceptionForHR(Marshal.QueryInterface(identity, AbiInterface(type).GUID, out IntPtr thisPtr));
            return new ObjectReference(thisPtr);
        }

        bool IDynamicInterfaceCastable.IsInterfaceImplemented(RuntimeTypeHandle interfaceType, bool throwIfNotImplemented)
        {
            Type abi = AbiInterface(interfaceType);
            if (abi == null || Marshal.QueryInterface(identity, abi.GUID, out IntPtr thisPtr) != 0)
            {
                return false;
            }

            Marshal.Release(thisPtr);
            return true;
        }

        RuntimeTypeHandle IDynamicInterfaceCastable.GetInterfaceImplementation(RuntimeTypeHandle interfaceType) => AbiInterface(interfaceType).TypeHandle;

        private static Type AbiInterface(RuntimeTypeHandle handle)
        {
            Type type = Type.GetTypeFromHandle(handle);
            return type.Assembly.GetType("ABI." + type.FullName);
        }
    }

    public static unsafe class ComWrappersSupport
    {
        private static readonly ComWrappers Wrappers = new WinRTComWrappers();

        public static T FindObject<T>(IntPtr thisPtr) where T : class => ComWrappers.ComInterfaceDispatch.GetInstance<T>((ComWrappers.ComInterfaceDispatch*)thisPtr);

        /// <summary>
        /// The COM interface pointer (IUnknown) of a managed object, with a reference for the caller.
        /// </summary>
        public static IntPtr CreateCCW(object obj) => Wrappers.GetOrCreateComInterfaceForObject(obj, CreateComInterfaceFlags.None);

        /// <summary>
        /// The managed caller's face of a COM object: a <see cref="ComObject"/>, never the object behind it.
        /// </summary>
        public static object CreateRcw(IntPtr externalComObject) => Wrappers.GetOrCreateObjectForComInstance(externalComObject, CreateObjectFlags.None);

        /// <summary>
        /// The vtable of an ABI interface: IUnknown, IInspectable (left empty) and the interface's own methods.
        /// </summary>
        public static IntPtr AllocateVtable(Type abiInterface, params IntPtr[] methods)
        {
            IntPtr* vftbl = (IntPtr*)RuntimeHelpers.AllocateTypeAssociatedMemory(abiInterface, (6 + methods.Length) * sizeof(IntPtr));
            ComWrappers.GetIUnknownImpl(out vftbl[0], out vftbl[1], out vftbl[2]);
            methods.CopyTo(new Span<IntPtr>(vftbl + 6, methods.Length));
            return (IntPtr)vftbl;
        }

        /// <summary>
        /// Gives a managed object a COM interface for each projected interface it implements.
        /// </summary>
        private sealed class WinRTComWrappers : ComWrappers
        {
            private static readonly ConcurrentDictionary<Type, (IntPtr Entries, int Count)> Vtables = new();

            protected override ComInterfaceEntry* ComputeVtables(object obj, CreateComInterfaceFlags flags, out int count)
            {
                var (entries, entryCount) = Vtables.GetOrAdd(obj.GetType(), type =>
                {
                    var abi = type.GetInterfaces()
                        .Select(projected => (Interface: projected.Assembly.GetType("ABI." + projected.FullName), Methods: projected.Assembly.GetType("ABI." + projected.FullName + "Methods")))
                        .Where(found => found.Methods != null)
                        .Select(found => new ComInterfaceEntry
                        {
                            IID = found.Interface.GUID,
                            Vtable = (IntPtr)found.Methods.GetProperty("AbiToProjectionVftablePtr").GetValue(null),
                        })
                        .ToArray();
                    var array = (ComInterfaceEntry*)RuntimeHelpers.AllocateTypeAssociatedMemory(type, abi.Length * sizeof(ComInterfaceEntry));
                    abi.CopyTo(new Span<ComInterfaceEntry>(array, abi.Length));
                    return ((IntPtr)array, abi.Length);
                });
                count = entryCount;
                return (ComInterfaceEntry*)entries;
            }

            protected override object CreateObject(IntPtr externalComObject, CreateObjectFlags flags) => new ComObject(externalComObject);

            protected override void ReleaseObjects(IEnumerable objects) => throw new NotSupportedException();
        }
    }

    public static class MarshalString
    {
        public static IntPtr FromManaged(string value) => Marshal.StringToCoTaskMemUni(value);

        public static string FromAbi(IntPtr value) => value == IntPtr.Zero ? "" : Marshal.PtrToStringUni(value);

        public static void DisposeAbi(IntPtr value) => Marshal.FreeCoTaskMem(value);

        public static IntPtr FromManagedArray(string[] array) => MarshalArray.FromManaged(array, FromManaged);

        public static string[] FromAbiArray(int length, IntPtr data) => MarshalArray.FromAbi(length, data, FromAbi);

        public static void DisposeAbiArray(int length, IntPtr data) => MarshalArray.DisposeAbi(length, data, DisposeAbi);
    }

    /// <summary>
    /// Runtime-class objects to and from the ABI: the object behind a pointer is the object that was handed in.
    /// </summary>
    public static class MarshalInspectable<T> where T : class
    {
        public static IntPtr FromManaged(T value) => value == null ? IntPtr.Zero : ComWrappersSupport.CreateCCW(value);

        public static T FromAbi(IntPtr value) => value == IntPtr.Zero ? null : ComWrappersSupport.FindObject<T>(value);

        public static void DisposeAbi(IntPtr value)
        {
            if (value != IntPtr.Zero)
            {
                Marshal.Release(value);
            }
        }

        public static IntPtr FromManagedArray(T[] array) => MarshalArray.FromManaged(array, FromManaged);

        public static T[] FromAbiArray(int length, IntPtr data) => MarshalArray.FromAbi(length, data, FromAbi);

        public static void DisposeAbiArray(int length, IntPtr data) => MarshalArray.DisposeAbi(length, data, DisposeAbi);
    }

    /// <summary>
    /// An array on the ABI: a block of pointers, one an element.
    /// </summary>
    internal static class MarshalArray
    {
        internal static IntPtr FromManaged<T>(T[] array, Func<T, IntPtr> fromManaged)
        {
            IntPtr data = Marshal.AllocCoTaskMem(array.Length * IntPtr.Size);
            for (int i = 0; i < array.Length; i++)
            {
                Marshal.WriteIntPtr(data, i * IntPtr.Size, fromManaged(array[i]));
            }

            return data;
        }

        internal static T[] FromAbi<T>(int length, IntPtr data, Func<IntPtr, T> fromAbi) =>
            Enumerable.Range(0, length).Select(i => fromAbi(Marshal.ReadIntPtr(data, i * IntPtr.Size))).ToArray();

        internal static void DisposeAbi(int length, IntPtr data, Action<IntPtr> disposeAbi)
        {
            for (int i = 0; i < length; i++)
            {
                disposeAbi(Marshal.ReadIntPtr(data, i * IntPtr.Size));
            }

            Marshal.FreeCoTaskMem(data);
        }
    }

    public static class ExceptionHelpers
    {
        [ThreadStatic]
        private static string errorMessage;

        /// <summary>
        /// Keeps the exception's message for the caller on this thread, as COM's error info does.
        /// </summary>
        public static void SetErrorInfo(Exception ex) => errorMessage = ex.Message;

        public static int GetHRForException(Exception ex) => ex.HResult;

        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                string message = errorMessage;
                errorMessage = null;
                throw hr == unchecked((int)0x80070057) ? new ArgumentException(message) : new COMException(message, hr);
            }
        }
    }
}
