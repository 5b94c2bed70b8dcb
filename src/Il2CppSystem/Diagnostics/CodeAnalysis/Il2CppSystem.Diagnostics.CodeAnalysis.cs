/*
 * Wraps the native MemberNotNullAttribute so managed code can build one from member names and read
 * the names back. The static constructor must finish first: it resolves the class, then the
 * backing field and three method handles by metadata token. The single-name constructor allocates
 * a native object and runs the native constructor with the name converted to a native string.
 * Members goes through the native getter, while _Members_k__BackingField reads and writes the
 * stored array pointer at its field offset.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppSystem.Diagnostics.CodeAnalysis
{
    // Il2CppSystem.Diagnostics.CodeAnalysis.MemberNotNullAttribute
    public sealed partial class MemberNotNullAttribute : Attribute
    {
        private static readonly nint NativeFieldInfoPtr__Members_k__BackingField;

        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_String_0;

        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Il2CppStringArray_0;

        private static readonly nint NativeMethodInfoPtr_get_Members_Public_get_Il2CppStringArray_0;

        [CallerCount(0)]
        [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 2005378, XrefRangeEnd = 2005381, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe MemberNotNullAttribute(string member)
            : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr))
        {
            nint exc = default;
            // The native invoke takes an array of argument pointers; the single string argument
            // fills the one stack slot as a pointer to the native string object.
            nint* ptr = stackalloc nint[1];
            *ptr = IL2CPP.ManagedStringToIl2Cpp(member);
            // A constructor call returns nothing useful, so the result is ignored and only exc is
            // checked.
            nint intPtr = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
        }

        public unsafe Il2CppStringArray Members
        {
            [CallerCount(3)]
            [CachedScanResults(RefRangeStart = 14579, RefRangeEnd = 14582, XrefRangeStart = 14579, XrefRangeEnd = 14582, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
            get
            {
                IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                nint exc = default;
                nint* param = null;
                // No arguments are passed, so the argument array is null; a native exception is
                // rethrown before the result is used.
                nint intPtr = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_get_Members_Public_get_Il2CppStringArray_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)param, out exc);
                Il2CppException.RaiseExceptionIfNecessary(exc);
                nint intPtr2 = intPtr;
                Il2CppStringArray result;
                // A zero pointer means the native array is null, which is returned as null rather
                // than wrapped.
                if (intPtr == default(nint))
                {
                    result = null;
                }
                else
                {
                    result = Il2CppObjectPool.Get<Il2CppStringArray>((nint)intPtr2);
                }

                return result;
            }
        }

        /// <summary>
        /// The names are copied into a newly allocated native string array before the chained
        /// constructor runs.
        /// </summary>
        public MemberNotNullAttribute(params string[] members)
            : this(new Il2CppStringArray(members))
        {
        }

        /// <summary>
        /// Creates a new MemberNotNullAttribute from a pointer to another one, you shouldn't need to use this.
        /// </summary>
        /// <param name="pointer">Pointer to an existing MemberNotNullAttribute</param>
        public MemberNotNullAttribute(nint pointer)
            : base(pointer)
        {
        }

        /// <summary>
        /// Order matters: every field and method lookup below uses the class pointer, which must be
        /// resolved and initialized first.
        /// </summary>
        static MemberNotNullAttribute()
        {
            Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("Unity.Postprocessing.Runtime.dll", "System.Diagnostics.CodeAnalysis", "MemberNotNullAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr);
            NativeFieldInfoPtr__Members_k__BackingField = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr, "<Members>k__BackingField");
            NativeMethodInfoPtr__ctor_Public_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr, 100663301);
            NativeMethodInfoPtr__ctor_Public_Void_Il2CppStringArray_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr, 100663302);
            NativeMethodInfoPtr_get_Members_Public_get_Il2CppStringArray_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MemberNotNullAttribute>.NativeClassPtr, 100663303);
        }

        public unsafe Il2CppStringArray _Members_k__BackingField
        {
            get
            {
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__Members_k__BackingField));
                // The field holds a pointer to the native array, read straight from object memory
                // without calling the native getter.
                nint intPtr2 = *(nint*)(void*)intPtr;
                Il2CppStringArray result;
                if ((void*)intPtr2 == null)
                {
                    result = null;
                }
                else
                {
                    result = Il2CppObjectPool.Get<Il2CppStringArray>((nint)intPtr2);
                }

                return result;
            }
            set
            {
                nint intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // Storing an object reference goes through the collector's write barrier so the
                // native garbage collector tracks the new array; the value's native pointer is
                // what gets written.
                IL2CPP.il2cpp_gc_wbarrier_set_field((nint)(void*)intPtr, (nint)((byte*)(void*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__Members_k__BackingField)), (nint)(void*)IL2CPP.Il2CppObjectBaseToPtr((Il2CppObjectBase)value));
            }
        }
    }
}
