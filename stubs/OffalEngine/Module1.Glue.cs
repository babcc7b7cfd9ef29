// Stand-in for the engine's native glue functions: the C++ runtime and container helpers that Module1 calls.
// The std2/Entities types are empty stand-ins, so container operations on them have no storage to act on.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    // --- Math (called as Module1.X from Vector3) ---

    internal static float sqrt(float a)
    {
        return MathF.Sqrt(a);
    }

    internal static float acos(float a)
    {
        return MathF.Acos(a);
    }

    internal static float aiar(float value, float min, float max)
    {
        return Math.Clamp(value, min, max);
    }

    internal static float aias(float radians)
    {
        return radians * (180f / MathF.PI);
    }

    internal static unsafe float aial(JPH.Vec3* vec)
    {
        return vec->x;
    }

    internal static unsafe void aiao(JPH.Vec3* vec, float x)
    {
        vec->x = x;
    }

    // --- Memory. Every path frees with NativeMemory.Free, so every allocation uses NativeMemory.Alloc ---

    internal static unsafe void* @new(ulong _Bytes)
    {
        return NativeMemory.Alloc((nuint)_Bytes);
    }

    internal static unsafe void delete(void* _Ptr, ulong _Bytes)
    {
        NativeMemory.Free(_Ptr);
    }

    /// <summary>
    /// Blocks of 4096 bytes and more come from here, but they are freed by the same yvs and
    /// DeallocateBytes as small ones, so this uses the plain allocator rather than an aligned one.
    /// </summary>
    internal static unsafe void* AllocateLargeBlock(ulong _Bytes)
    {
        // MSVC's standard allocator pads blocks of 4096 bytes and more and aligns them to 32
        // bytes, keeping the raw pointer just before the returned one. This stub returns whatever
        // alignment NativeMemory.Alloc gives, so nothing here keeps that 32-byte alignment.
        return NativeMemory.Alloc((nuint)_Bytes);
    }

    internal static unsafe void DeallocateBytes(void* _Ptr, ulong _Bytes)
    {
        NativeMemory.Free(_Ptr);
    }

    internal static unsafe void yvs(void* _Ptr, ulong _Bytes)
    {
        NativeMemory.Free(_Ptr);
    }

    internal static unsafe void ReleaseBufferMemory(ulong _Address)
    {
        if (_Address != 0) NativeMemory.Free((void*)_Address);
    }

    internal static unsafe void ReleaseBufferHandleMemory(ulong _Address)
    {
        if (_Address != 0) NativeMemory.Free((void*)_Address);
    }

    internal static unsafe void ReleaseDequeMemory(ulong _Address)
    {
        if (_Address != 0) NativeMemory.Free((void*)_Address);
    }

    internal static unsafe void xce(ulong _Handle)
    {
        if (_Handle != 0) NativeMemory.Free((void*)_Handle);
    }

    // --- Throw helpers ---

    /// <summary>
    /// Reached only from ThrowBadAlloc, where the C++ runtime raises bad_alloc through it.
    /// </summary>
    internal static unsafe void _invoke_watson(char* _Expression, char* _Function, char* _File, uint _Line, ulong _Reserved)
    {
        // The MSVC runtime's _invoke_watson reports the failure and ends the process without
        // returning. This stub throws OutOfMemoryException instead, so a caller's catch block can
        // observe the failure.
        throw new OutOfMemoryException("bad allocation");
    }

    internal static void _Xlen()
    {
        throw new OverflowException("allocation size overflows");
    }

    internal static void yuh()
    {
        throw new OverflowException("array new length too large");
    }

    internal static void xir()
    {
        throw new InvalidOperationException("reserve too large");
    }

    internal static void ThrowVectorLengthError()
    {
        throw new InvalidOperationException("vector too long");
    }

    internal static void ThrowStringLengthError()
    {
        throw new InvalidOperationException("string too long");
    }

    internal static void ThrowMapLengthError()
    {
        throw new InvalidOperationException("map too long");
    }

    // --- Max sizes. The element sizes are unknown here, so the difference_type bound is returned ---

    internal static unsafe ulong MaxDbaCount(std2.VectorHandle* _This)
    {
        // A std::vector of elements wider than one byte reports a smaller bound, SIZE_MAX /
        // sizeof(T). For 8-byte pointers that is about 2^61, against 2^63 - 1 here, so length
        // checks against this value let through sizes the library would reject.
        return long.MaxValue;
    }

    internal static unsafe ulong MaxDbbCount(std2.StringHandle* _This)
    {
        return long.MaxValue;
    }

    internal static unsafe ulong MaxDbcCount(std2.MapHandle* _This)
    {
        return long.MaxValue;
    }

    internal static unsafe ulong xit(std2.TreeCursor* _This)
    {
        return long.MaxValue;
    }

    // --- Strings. The stand-in's string storage holds no bytes ---

    /// <summary>
    /// The FNV-1a offset basis, the hash of zero bytes: the stand-in's string storage holds no bytes.
    /// </summary>
    internal static unsafe ulong ComputeByteStorageHash(std2.ByteStorageAlt* _Keyval)
    {
        // _Keyval is never read. Every key gets this same value and lands in one hash bucket,
        // whereas the library hash folds each of the key's bytes into this basis.
        return 14695981039346656037uL;
    }

    /// <summary>
    /// Two stand-in strings hold no bytes, so they compare equal (consistent with the hash above).
    /// </summary>
    internal static unsafe bool EqualByteStorages(std2.ByteStorageAlt* _Left, std2.ByteStorageAlt* _Right)
    {
        // Neither argument is read. A real string comparison checks the lengths and then the
        // bytes, so two different strings compare equal here but not there.
        return true;
    }

    internal static unsafe void yvm(std2.ByteStorageAlt* _This, std2.ByteStorageAlt* _Right)
    {
        // No bytes to copy.
    }

    internal static unsafe void ywa(std2.ByteStorageAlt* _This)
    {
        // No storage to release.
    }

    // --- Containers: reallocation, resizing, tidying, links and slots have no storage to act on ---

    internal static unsafe void ReallocateVector(std2.VectorHandle* _This, ulong _Newcapacity)
    {
    }

    internal static unsafe void ReallocateString(std2.StringHandle* _This, ulong _Newcapacity)
    {
    }

    internal static unsafe void ReallocateMap(std2.MapHandle* _This, ulong _Newcapacity)
    {
    }

    internal static unsafe void aelq(std2.TreeCursor* _This, ulong _Newcapacity)
    {
    }

    internal static unsafe void abxj(std2.hhj* _This, ulong _Newsize, OffalLib.MeshCollider** _Val)
    {
    }

    internal static unsafe void aceh(std2.cjo* _This, ulong _Newsize, OffalLib.ModelComponent** _Val)
    {
    }

    internal static unsafe void aedr(std2.jqm* _This, ulong _Newsize, OffalLib.RagdollComponent** _Val)
    {
    }

    internal static unsafe void ResizeComponentVectorCore(std2.ComponentPointerBuffer* _This, ulong _Newsize, OffalLib.AnimationComponent** _Val)
    {
    }

    internal static unsafe void abxp(std2.hhj* _This)
    {
    }

    internal static unsafe void aceo(std2.cjo* _This)
    {
    }

    internal static unsafe void aeeo(std2.jqm* _This)
    {
    }

    internal static unsafe void ClearComponentVectorCore(std2.ComponentPointerBuffer* _This)
    {
    }

    internal static unsafe void xbo(std2.ListHandle* _This)
    {
    }

    internal static unsafe void aemu(std2.def* _Storage)
    {
    }

    internal static unsafe void AssignListLink(std2.ListLink* _This, std2.ListLink* _Right)
    {
    }

    internal static unsafe void AssignListNodeLink(std2.ListNodeLink* _This, std2.ListNodeLink* _Right)
    {
    }

    internal static unsafe void AssignTreeNodeLink(std2.TreeNodeLink* _This, std2.TreeNodeLink* _Right)
    {
    }

    internal static unsafe void aeov(std2.czq* _This, std2.czq* _Source)
    {
    }

    internal static unsafe void aeox(std2.czs* _This, std2.czs* _Source)
    {
    }

    internal static unsafe void acmx(std2.ComponentIterator* _This, std2.AllocatorTag* _First, std2.AllocatorTag* _Second)
    {
    }

    internal static unsafe void InitComponentArgs(std2.ComponentArgs* _This)
    {
    }

    internal static unsafe void InitConstructBase(std2.ConstructBase* _This, std2.ComponentValue* _Ptr, std2.ComponentArgs* _Args)
    {
    }

    internal static unsafe void ahwf(std2.cxr* _This, std2.cox* _Node, std2.cum* _Owner)
    {
    }

    internal static unsafe void ahwg(std2.cxt* _This, std2.cpa* _Node, std2.cun* _Owner)
    {
    }

    internal static unsafe void ahwi(std2.cxv* _This, std2.cpd* _Node, std2.cuo* _Owner)
    {
    }

    internal static unsafe void ahwk(std2.cxx* _This, std2.cpg* _Node, std2.cup* _Owner)
    {
    }

    internal static unsafe void ahwm(std2.cum* _This)
    {
    }

    internal static unsafe void ahwn(std2.cun* _This)
    {
    }

    internal static unsafe void ahwo(std2.cuo* _This)
    {
    }

    internal static unsafe void ahwp(std2.cup* _This)
    {
    }

    /// <summary>
    /// std::get&lt;int&gt;: the int sits at offset 0 of the setting, as CopyIntSettingTagged reads it.
    /// </summary>
    internal static unsafe int* ahyd(xproperty.settings.details.SettingValue* _Setting)
    {
        // std::get<int> throws bad_variant_access when the setting holds another alternative. This
        // stub never checks which alternative is active and reads the first four bytes as an int
        // whatever they hold.
        return (int*)_Setting;
    }

    // --- Piecewise construction of hash/pool entries: built in place, the pointer is returned ---

    internal static unsafe std2.hgz* abws(std2.hgz* _This, std2.AllocatorTag* _First, std2.AllocatorTag* _Second)
    {
        return _This;
    }

    internal static unsafe std2.cee* acdq(std2.cee* _This, std2.AllocatorTag* _First, std2.AllocatorTag* _Second)
    {
        return _This;
    }

    internal static unsafe std2.jqc* aecs(std2.jqc* _This, std2.AllocatorTag* _First, std2.AllocatorTag* _Second)
    {
        return _This;
    }

    internal static unsafe std2.PoolEntry* ConstructPoolEntryCore(std2.PoolEntry* _This, std2.AllocatorTag* _First, std2.AllocatorTag* _Second)
    {
        return _This;
    }

    // --- entt emplace. The stand-in keeps no pools: emplacing with an argument hands that component
    //     back; a default emplace returns a new zeroed component (sizes as Module1 allocates them)
    //     that no pool owns ---

    internal static unsafe OffalLib.MeshCollider* ahrq(Entities.cc.__l2.MeshBinderView* _Pool, OffalLib.MeshCollider* _Arg)
    {
        // entt's emplace constructs a new component inside the pool from the argument and returns
        // a reference to that stored copy. This stub returns the argument's own pointer, so no
        // copy is made and the pool gains no entry.
        return _Arg;
    }

    internal static unsafe OffalLib.MeshCollider* ahrr(Entities.cb.__l2.hhf* _Pool)
    {
        // entt's default emplace stores a value-initialized component in the pool under the
        // entity. This block is zeroed but belongs to no pool and no entity, so later lookups
        // through the pool will not find it.
        return (OffalLib.MeshCollider*)NativeMemory.AllocZeroed(80);
    }

    internal static unsafe OffalLib.ModelComponent* ahsc(Entities.ce.__l2.ModelBinderView* _Pool, OffalLib.ModelComponent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.ModelComponent* ahsd(Entities.cd.__l2.cel* _Pool)
    {
        return (OffalLib.ModelComponent*)NativeMemory.AllocZeroed(208);
    }

    /// <summary>
    /// The 8 raw bytes are the component pointer the tuple holds, as in the sibling binders.
    /// </summary>
    internal static unsafe OffalLib.TagComponent* ahsn(Entities.cu.__l2.ComponentPoolView* _Pool, long _Arg)
    {
        return (OffalLib.TagComponent*)_Arg;
    }

    /// <summary>
    /// Module1 never states the TagComponent size, so the struct's own size is used.
    /// </summary>
    internal static unsafe OffalLib.TagComponent* ahso(Entities.ct.__l2.ComponentStorageView* _Pool)
    {
        return (OffalLib.TagComponent*)NativeMemory.AllocZeroed((nuint)sizeof(OffalLib.TagComponent));
    }

    internal static unsafe OffalLib.RagdollComponent* ahwd(Entities.cs.__l2.jqf* _Pool, OffalLib.RagdollComponent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.RagdollComponent* ahwe(Entities.cr.__l2.jqi* _Pool)
    {
        return (OffalLib.RagdollComponent*)NativeMemory.AllocZeroed(456);
    }

    internal static unsafe OffalLib.AnimationComponent* GetFromComponentPool(Entities.bp.__l2.ComponentPoolView* _Pool, OffalLib.AnimationComponent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.AnimationComponent* GetFromComponentPoolAlt(Entities.bo.__l2.ComponentPoolViewAlt* _Pool)
    {
        return (OffalLib.AnimationComponent*)NativeMemory.AllocZeroed(272);
    }

    // --- Component constructors: the memory comes from @new, the pointer is returned ---

    internal static unsafe OffalLib.AnimationComponent* ahlm(OffalLib.AnimationComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.PlayerColliderComponent* ahxg(OffalLib.PlayerColliderComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.ParentChildComponent* ahxi(OffalLib.ParentChildComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.LightComponent* ahxk(OffalLib.LightComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.MeshCollider* ahxn(OffalLib.MeshCollider* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.CapsuleCollider* ahxq(OffalLib.CapsuleCollider* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.ModelComponent* ahxs(OffalLib.ModelComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.WaterComponent* ahxu(OffalLib.WaterComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.RagdollComponent* ahxw(OffalLib.RagdollComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.DetachedRagdollComponent* ahxx(OffalLib.DetachedRagdollComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.UIComponent* ahyo(OffalLib.UIComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.UIFontComponent* ahyq(OffalLib.UIFontComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.MainMenuComponent* ahys(OffalLib.MainMenuComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.HatchlingComponent* ahyu(OffalLib.HatchlingComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.GruntComponent* ahyw(OffalLib.GruntComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.ShotGunComponent* ahyy(OffalLib.ShotGunComponent* _This)
    {
        return _This;
    }

    internal static unsafe OffalLib.PlasmaRifleComponent* ahza(OffalLib.PlasmaRifleComponent* _This)
    {
        return _This;
    }

    // --- Destructors: the stand-in components and storages own nothing more to release ---

    internal static unsafe void ahlf(OffalLib.AnimationComponent* _This)
    {
    }

    internal static unsafe void ahpz(OffalLib.NameComponent* _This)
    {
    }

    internal static unsafe void ahte(OffalLib.PathComponent* _This)
    {
    }

    internal static unsafe void ahxf(OffalLib.PlayerColliderComponent* _This)
    {
    }

    internal static unsafe void ahxj(OffalLib.ParentChildComponent* _This)
    {
    }

    internal static unsafe void ahxm(OffalLib.ScriptComponent* _This)
    {
    }

    internal static unsafe void ahxo(OffalLib.MeshCollider* _This)
    {
    }

    internal static unsafe void ahxp(OffalLib.CapsuleCollider* _This)
    {
    }

    internal static unsafe void ahxt(OffalLib.ModelComponent* _This)
    {
    }

    internal static unsafe void ahxv(OffalLib.RagdollComponent* _This)
    {
    }

    internal static unsafe void ahxy(OffalLib.DetachedRagdollComponent* _This)
    {
    }

    internal static unsafe void ahyn(OffalLib.UIComponent* _This)
    {
    }

    internal static unsafe void ahyp(OffalLib.UIFontComponent* _This)
    {
    }

    internal static unsafe void ahyr(OffalLib.MainMenuComponent* _This)
    {
    }

    internal static unsafe void ahyt(OffalLib.HatchlingComponent* _This)
    {
    }

    internal static unsafe void ahyv(OffalLib.GruntComponent* _This)
    {
    }

    internal static unsafe void ahyx(OffalLib.ShotGunComponent* _This)
    {
    }

    internal static unsafe void ahyz(OffalLib.PlasmaRifleComponent* _This)
    {
    }

    internal static unsafe void ahzb(OffalLib.Level2Component* _This)
    {
    }

    internal static unsafe void DestroyAnimationInputsCore(OffalLib.AnimationInputs* _This)
    {
    }

    internal static unsafe void DestroySkeletonBoneCore(OffalLib.SkeletonInputs.Bone* _This)
    {
    }

    internal static unsafe void aboo(Entities.ComponentHandle* _This)
    {
    }

    internal static unsafe void abxy(Entities.EntityHandle2* _This)
    {
    }

    internal static unsafe void acew(Entities.bfr* _This)
    {
    }

    internal static unsafe void aefv(Entities.jpk* _This)
    {
    }

    internal static unsafe void DestroyEntityHandle(Entities.EntityHandle* _This)
    {
    }

    internal static unsafe void aeih(std2.czq* _This)
    {
    }

    internal static unsafe void aeil(std2.czs* _This)
    {
    }

    internal static unsafe void DestroyGenericBuffer(std2.GenericBuffer* _This)
    {
    }

    internal static unsafe void DestroyTraitsAdapterCore(std2.TraitsAdapter* _This)
    {
    }

    internal static unsafe void DestroyTraitsAdapterAltCore(std2.TraitsAdapterAlt* _This)
    {
    }
}
