/*
 * Gives managed access to script metadata held by a native class in the post-processing runtime
 * assembly. The static Get calls the native static method and wraps what it returns as a
 * MonoScriptData. That type's properties read and write the native fields: two byte arrays for
 * file paths and types, the type and file totals, and an editor-only flag. MonoScriptData finds
 * its native class as a type nested in the outer one, so it depends on the outer class pointer
 * being set. Every access computes the field's offset within the native object at call time.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

public class UnitySourceGeneratedAssemblyMonoScriptTypes_v1 : Il2CppSystem.Object
{
    /// <summary>
    /// Although the native type is a value type, this wrapper holds a native object pointer, and
    /// every property goes through that object's memory at runtime-given field offsets.
    /// </summary>
    public sealed class MonoScriptData : Il2CppSystem.ValueType
    {
        private static readonly nint NativeFieldInfoPtr_FilePathsData;

        private static readonly nint NativeFieldInfoPtr_TypesData;

        private static readonly nint NativeFieldInfoPtr_TotalTypes;

        private static readonly nint NativeFieldInfoPtr_TotalFiles;

        private static readonly nint NativeFieldInfoPtr_IsEditorOnly;

        public unsafe Il2CppStructArray<byte> FilePathsData
        {
            get
            {
                // The field stores a pointer to a native byte array; it is read from the object's
                // memory, and a zero pointer becomes null.
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_FilePathsData));
                nint intPtr2 = *(nint*)(void*)intPtr;
                Il2CppStructArray<byte> result;
                if ((void*)intPtr2 == null)
                {
                    result = null;
                }
                else
                {
                    // A non-null pointer is handed to the object pool, which supplies the managed
                    // array wrapper for it.
                    result = Il2CppObjectPool.Get<Il2CppStructArray<byte>>((nint)intPtr2);
                }

                return result;
            }
            set
            {
                nint intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // Array references are stored through the collector's write barrier so the native
                // garbage collector sees the new reference.
                IL2CPP.il2cpp_gc_wbarrier_set_field((nint)(void*)intPtr, (nint)((byte*)(void*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_FilePathsData)), (nint)(void*)IL2CPP.Il2CppObjectBaseToPtr((Il2CppObjectBase)value));
            }
        }

        public unsafe Il2CppStructArray<byte> TypesData
        {
            get
            {
                // Read the same way as FilePathsData, from its own field offset.
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TypesData));
                nint intPtr2 = *(nint*)(void*)intPtr;
                Il2CppStructArray<byte> result;
                if ((void*)intPtr2 == null)
                {
                    result = null;
                }
                else
                {
                    result = Il2CppObjectPool.Get<Il2CppStructArray<byte>>((nint)intPtr2);
                }

                return result;
            }
            set
            {
                nint intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                IL2CPP.il2cpp_gc_wbarrier_set_field((nint)(void*)intPtr, (nint)((byte*)(void*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TypesData)), (nint)(void*)IL2CPP.Il2CppObjectBaseToPtr((Il2CppObjectBase)value));
            }
        }

        public unsafe int TotalTypes
        {
            get
            {
                // A plain four-byte read; int fields need no wrapping or null handling.
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TotalTypes));
                return *(int*)(void*)intPtr;
            }
            set
            {
                *(int*)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TotalTypes)) = value;
            }
        }

        public unsafe int TotalFiles
        {
            get
            {
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TotalFiles));
                return *(int*)(void*)intPtr;
            }
            set
            {
                *(int*)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TotalFiles)) = value;
            }
        }

        public unsafe bool IsEditorOnly
        {
            get
            {
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_IsEditorOnly));
                // The flag is read as one byte interpreted as a bool.
                return *(bool*)(void*)intPtr;
            }
            // The setter writes an explicit byte, so a value written here is stored as exactly 1
            // or 0.
            set
            {
                *(byte*)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_IsEditorOnly)) = (value ? ((byte)1) : ((byte)0));
            }
        }

        /// <summary>
        /// Wraps an existing native object pointer without running any native constructor.
        /// </summary>
        public MonoScriptData(nint pointer) : base(pointer) { }
        /// <summary>
        /// Allocates a new native object of this class; no native constructor is invoked on it.
        /// </summary>
        public MonoScriptData() : base(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr)) { }

        static MonoScriptData()
        {
            // The class is found as a nested type of the outer class, so the outer class pointer
            // has to be resolved for this lookup to succeed.
            Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr = IL2CPP.GetIl2CppNestedType(Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr, "MonoScriptData");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr);
            NativeFieldInfoPtr_FilePathsData = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr, "FilePathsData");
            NativeFieldInfoPtr_TypesData = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr, "TypesData");
            NativeFieldInfoPtr_TotalTypes = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr, "TotalTypes");
            NativeFieldInfoPtr_TotalFiles = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr, "TotalFiles");
            NativeFieldInfoPtr_IsEditorOnly = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MonoScriptData>.NativeClassPtr, "IsEditorOnly");
        }
    }

    private static readonly nint NativeMethodInfoPtr_Get_Private_Static_MonoScriptData_0;

    private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;

    [CallerCount(0)]
    [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 2005367, XrefRangeEnd = 2005378, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
    public static unsafe MonoScriptData Get()
    {
        nint exc = default;
        nint* param = null;
        // Get is static, so no instance pointer (IntPtr.Zero) and no arguments are passed.
        nint intPtr = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Get_Private_Static_MonoScriptData_0, IntPtr.Zero, (void**)param, out exc);
        Il2CppException.RaiseExceptionIfNecessary(exc);
        // The returned pointer is wrapped in a new MonoScriptData directly, not taken from the
        // object pool.
        return new MonoScriptData(intPtr);
    }

    [CallerCount(287)]
    [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 287, XrefRangeStart = 0, XrefRangeEnd = 287, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
    public unsafe UnitySourceGeneratedAssemblyMonoScriptTypes_v1()
        : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr))
    {
        nint exc = default;
        nint* ptr = null;
        // Runs the native parameterless constructor on the object just allocated; its return value
        // is unused.
        nint num = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out exc);
        Il2CppException.RaiseExceptionIfNecessary(exc);
    }

    public UnitySourceGeneratedAssemblyMonoScriptTypes_v1(nint pointer) : base(pointer) { }

    /// <summary>
    /// The empty namespace argument matches this type's declaration outside any namespace. The
    /// class must be resolved and initialized before the two method handles are looked up by
    /// metadata token.
    /// </summary>
    static UnitySourceGeneratedAssemblyMonoScriptTypes_v1()
    {
        Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr = IL2CPP.GetIl2CppClass("Unity.Postprocessing.Runtime.dll", "", "UnitySourceGeneratedAssemblyMonoScriptTypes_v1");
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr);
        NativeMethodInfoPtr_Get_Private_Static_MonoScriptData_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr, 100663299);
        NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<UnitySourceGeneratedAssemblyMonoScriptTypes_v1>.NativeClassPtr, 100663300);
    }
}
