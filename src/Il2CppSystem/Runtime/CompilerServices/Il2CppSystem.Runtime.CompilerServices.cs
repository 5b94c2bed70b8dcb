/*
 * Exposes the Version field of a native attribute class as a managed int property. The static
 * constructor looks up the class in the post-processing runtime assembly, initializes it, and
 * caches the field and constructor handles. Wrappers here are made only from existing native
 * pointers, and the property works on the object's memory directly rather than through native
 * methods.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppSystem.Runtime.CompilerServices
{
    // Il2CppSystem.Runtime.CompilerServices.RefSafetyRulesAttribute
    public sealed class RefSafetyRulesAttribute : Attribute
    {
        private static readonly nint NativeFieldInfoPtr_Version;

        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Int32_0;

        /// <summary>
        /// Creates a new RefSafetyRulesAttribute from a pointer to another one, you shouldn't need to use this.
        /// </summary>
        /// <param name="pointer">Pointer to an existing RefSafetyRulesAttribute</param>
        public RefSafetyRulesAttribute(nint pointer)
            : base(pointer)
        {
        }

        static RefSafetyRulesAttribute()
        {
            Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("Unity.Postprocessing.Runtime.dll", "System.Runtime.CompilerServices", "RefSafetyRulesAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr);
            NativeFieldInfoPtr_Version = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr, "Version");
            NativeMethodInfoPtr__ctor_Public_Void_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr, 100663298);
        }

        public unsafe int Version
        {
            get
            {
                // The field's byte offset is requested from the runtime on every access and added
                // to the native object's address.
                nint intPtr = (nint)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Version));
                return *(int*)(void*)intPtr;
            }
            // An int holds no object reference, so a plain four-byte write is enough and no
            // garbage collector write barrier is needed.
            set
            {
                *(int*)((byte*)(void*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Version)) = value;
            }
        }
    }
}
