// Stand-in for the engine's native types: the C++ structs, enums and tag types that the
// decompiled glue (Module1*.cs) and the API wrappers name. Most are used only behind pointers
// or as overload tags, so they are empty; fields exist only where code reads them.

internal struct type_info { }

namespace Entities
{
    internal struct ComponentHandle { }
    internal struct EntityHandle { }
    internal struct EntityHandle2 { }
    internal struct EntityNodeBase { }
    internal struct EntityNodeRef { }
    internal struct EntityPool { }
    internal struct EntityRef { }
    internal struct ViewRef { }
    internal struct bfr { }
    internal struct bkp { }
    internal struct cjn { }
    internal struct deletion_policy { }
    internal enum entity : uint { }
    internal struct hgt { }
    internal struct hhi { }
    internal struct hxd { }
    internal struct jpk { }
    internal struct jpw { }
    internal struct jql { }
    internal struct type_info { }
}

namespace Entities.bo.__l2
{
    internal struct ComponentPoolViewAlt { }
}

namespace Entities.bp.__l2
{
    internal struct ComponentPoolView { }
}

namespace Entities.cb.__l2
{
    internal struct hhf { }
}

namespace Entities.cc.__l2
{
    internal struct MeshBinderView { }
}

namespace Entities.cd.__l2
{
    internal struct cel { }
}

namespace Entities.ce.__l2
{
    internal struct ModelBinderView { }
}

namespace Entities.cr.__l2
{
    internal struct jqi { }
}

namespace Entities.cs.__l2
{
    internal struct jqf { }
}

namespace Entities.ct.__l2
{
    internal struct ComponentStorageView { }
}

namespace Entities.cu.__l2
{
    internal struct ComponentPoolView { }
}

namespace JPH
{
    internal struct Quat
    {
        public float x, y, z, w;
    }
    /// <summary>
    /// Three floats make this struct 12 bytes. Jolt's Vec3 is 16 bytes because it keeps a fourth
    /// float lane, so a copy, an array stride or an offset sized by this struct differs from Jolt's
    /// layout.
    /// </summary>
    internal struct Vec3
    {
        public float x, y, z;
    }
    internal struct Vec4
    {
        public float x, y, z, w;
    }
}

namespace Mathematics
{
    internal struct FloatBlock { }
    internal struct PackedVector
    {
        public float x, y, z, w;
    }
    internal struct VectorBlock
    {
        public float x, y, z;
    }
    internal struct VectorBlock64 { }
    internal struct VectorUnion1
    {
        public float x, y, z, w;
    }
}

namespace OffalLib
{
    internal struct AnimationInputs { }
    internal struct DetachedRagdollComponent { }
    internal struct GruntComponent { }
    internal struct HatchlingComponent { }
    internal struct KeyPosition { }
    internal struct KeyRotation { }
    internal struct KeyScale { }
    internal struct Level2Component { }
    internal struct MainMenuComponent { }
    internal struct ParentChildComponent { }
    internal struct PlasmaRifleComponent { }
    internal struct ScriptComponent { }
    internal struct ShotGunComponent { }
    internal struct SkeletonInputs
    {
        public struct Bone { }
    }
    internal struct WaterComponent { }
}

namespace au
{
    internal struct __clr_placement_new_t { }
}

namespace aw
{
    internal struct __clr_placement_new_t { }
}

namespace bg
{
    internal struct __clr_placement_new_t { }
}

namespace bi
{
    internal struct __clr_placement_new_t { }
}

namespace bj
{
    internal struct __clr_placement_new_t { }
}

namespace j
{
    internal struct __clr_placement_new_t { }
}

namespace m
{
    internal struct __clr_placement_new_t { }
}

namespace std2
{
    internal enum memory_order
    {
        memory_order_relaxed = 0,
        memory_order_consume = 1,
        memory_order_acquire = 2,
        memory_order_release = 3,
        memory_order_acq_rel = 4,
        memory_order_seq_cst = 5
    }

    internal struct AllocTagA { }
    internal struct AllocTagB { }
    internal struct AllocatorBase { }
    internal struct AllocatorBlock { }
    internal struct AllocatorRef { }
    internal struct AllocatorRef2 { }
    internal struct AllocatorTag { }
    internal struct AnimationInputAllocator { }
    internal struct AnimationInputsSource { }
    internal struct BlockAllocator { }
    internal struct BlockBase { }
    internal struct BoneAllocator { }
    internal struct BufferHandle { }
    internal struct ByteAllocator { }
    internal struct ByteBuffer
    {
        public struct ByteBufferTag { }
    }
    internal struct ByteStorage { }
    internal struct ByteStorageAlt { }
    internal struct CdkIterator { }
    internal struct CdmValue { }
    internal struct CgsValue { }
    internal struct CharAllocator { }
    internal struct CharBuffer
    {
        public struct CharBufferTag { }
    }
    internal struct CharStorage { }
    internal struct CharStorageAlt { }
    internal struct ChunkAllocator { }
    internal struct ChunkBase { }
    internal struct ChunkHolder { }
    internal struct CknIterator { }
    internal struct ComponentAllocator2 { }
    internal struct ComponentAllocator3 { }
    internal struct ComponentArgs { }
    internal struct ComponentArrayHolder { }
    internal struct ComponentHandle2 { }
    internal struct ComponentIterator { }
    internal struct ComponentPointerAllocator { }
    internal struct ComponentPointerBuffer { }
    internal struct ComponentTag { }
    internal struct ComponentTuple { }
    internal struct ComponentValue { }
    internal struct ConstructBase { }
    internal struct ConstructedNode { }
    internal struct ConstructedNodeAlt { }
    internal struct CursorRange { }
    internal struct DequeHandle { }
    internal struct EntryAllocator { }
    internal struct EntryBase { }
    internal struct ForwardCursor { }
    internal struct GenericBuffer { }
    internal struct IteratorComparer { }
    internal struct LightSlot { }
    internal struct LightSlotAllocator { }
    internal struct LightSlots { }
    internal struct ListCursor { }
    internal struct ListHandle { }
    internal struct ListLink { }
    internal struct ListNode { }
    internal struct ListNodeLink { }
    internal struct MapHandle { }
    internal struct PoolBase { }
    internal struct PoolEntry { }
    internal struct ReleaseBuffer { }
    internal struct SizedBlob16_48 { }
    internal struct SizedBlob16_49 { }
    internal struct SizedBlob16_51 { }
    internal struct SizedBlob16_52 { }
    internal struct SizedBlob24_68 { }
    internal struct SizedBlob24_70 { }
    internal struct SizedBlob24_72 { }
    internal struct SizedBlob24_81 { }
    internal struct SizedBlob8_03 { }
    internal struct SizedBlob8_04 { }
    internal struct SizedBlob8_05 { }
    internal struct SizedBlob8_12 { }
    internal struct SkeletonBoneSource { }
    internal struct SortedRange { }
    internal struct SourceCursor { }
    internal struct StringHandle { }
    internal struct TargetCursor { }
    internal struct TraitsAdapter { }
    internal struct TraitsAdapterAlt { }
    internal struct TreeCursor { }
    internal struct TreeNode { }
    internal struct TreeNodeLink { }
    internal struct VectorHandle { }
    internal struct ViewBase { }
    internal struct _Container_base0 { }
    internal struct _Exact_args_t { }
    internal struct _Fake_allocator { }
    internal struct _Fake_proxy_ptr_impl { }
    internal struct _Iterator_base0 { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Ref_count_base { }
    internal struct bke { }
    internal struct ced { }
    internal struct cee { }
    internal struct ceh { }
    internal struct cek { }
    internal struct cjo { }
    internal struct cki { }
    internal struct ckj { }
    internal struct ckk { }
    internal struct ckl { }
    internal struct cns { }
    internal struct coa { }
    internal struct cow { }
    internal struct cox { }
    internal struct coy { }
    internal struct coz { }
    internal struct cpa { }
    internal struct cpb { }
    internal struct cpc { }
    internal struct cpd { }
    internal struct cpe { }
    internal struct cpf { }
    internal struct cpg { }
    internal struct cph { }
    internal struct cqz { }
    internal struct crm { }
    internal struct crn { }
    internal struct crq { }
    internal struct crr { }
    internal struct crt { }
    internal struct cru { }
    internal struct crw { }
    internal struct crx { }
    internal struct cum { }
    internal struct cun { }
    internal struct cuo { }
    internal struct cup { }
    internal struct cwh { }
    internal struct cwi { }
    internal struct cwj { }
    internal struct cwk { }
    internal struct cxr { }
    internal struct cxt { }
    internal struct cxv { }
    internal struct cxx { }
    internal struct czp { }
    internal struct czq { }
    internal struct czr { }
    internal struct czs { }
    internal struct dam { }
    internal struct def { }
    internal struct fpq { }
    internal struct ftd { }
    internal struct gtq { }
    internal struct guv { }
    internal struct guz { }
    internal struct hgr { }
    internal struct hgy { }
    internal struct hgz { }
    internal struct hhb { }
    internal struct hhe { }
    internal struct hhj { }
    internal struct hhm { }
    internal struct hho { }
    internal struct hht { }
    internal struct hhw { }
    internal struct hxb { }
    internal struct jpu { }
    internal struct jqb { }
    internal struct jqc { }
    internal struct jqe { }
    internal struct jqh { }
    internal struct jqm { }
    internal struct jqp { }
    internal struct jqr { }
    internal struct jqw { }
    internal struct jqz { }
    internal struct jra { }
    internal struct jrk { }
    internal struct jrn { }
    internal struct jrq { }
    internal struct jrt { }
    internal struct jsd { }
    internal struct jse { }
    internal struct jsf { }
    internal struct jsg { }
}

namespace stdext
{
    internal struct bad_alloc { }
    internal struct exception { }
}

namespace u
{
    internal struct __clr_placement_new_t { }
}

namespace xproperty.meta
{
    internal struct CapsuleColliderAllocTag { }
    internal struct CapsuleColliderReleaseTag { }
    internal struct FreeBlock128Tag { }
    internal struct FreeBlock168Tag { }
    internal struct FreeBlock92Tag { }
    internal struct LightAllocTag { }
    internal struct UIAllocTag { }
    internal struct UIReleaseTag { }
}

namespace xproperty.meta.aac.__l2
{
    internal struct NameReleaseTag { }
}

namespace xproperty.meta.aad.__l2
{
    internal struct PathReleaseTag { }
}

namespace xproperty.meta.hv.__l3
{
    internal struct PlasmaRifleAllocTag { }
}

namespace xproperty.meta.ii.__l3
{
    internal struct ShotGunAllocTag { }
}

namespace xproperty.meta.ip.__l3
{
    internal struct GruntAllocTag { }
}

namespace xproperty.meta.ix.__l3
{
    internal struct HatchlingAllocTag { }
}

namespace xproperty.meta.jb.__l3
{
    internal struct MainMenuAllocTag { }
}

namespace xproperty.meta.jy.__l3
{
    internal struct PlayerColliderAllocTag { }
}

namespace xproperty.meta.kl.__l3
{
    internal struct ParentChildAllocTag { }
}

namespace xproperty.meta.lo.__l3
{
    internal struct MeshColliderAllocTag { }
}

namespace xproperty.meta.mk.__l3
{
    internal struct ModelAllocTag { }
}

namespace xproperty.meta.mu.__l3
{
    internal struct WaterAllocTag { }
}

namespace xproperty.meta.na.__l3
{
    internal struct AnimationAllocTag { }
}

namespace xproperty.meta.nh.__l3
{
    internal struct RagdollAllocTag { }
}

namespace xproperty.meta.nk.__l3
{
    internal struct DetachedRagdollAllocTag { }
}

namespace xproperty.meta.nl.__l3
{
    internal struct RawBlock16AllocTag { }
}

namespace xproperty.meta.ns.__l3
{
    internal struct UIFontAllocTag { }
}

namespace xproperty.meta.oa.__l3
{
    internal struct RawBlock8AllocTag { }
}

namespace xproperty.meta.tx.__l2
{
    internal struct RawBlock8CastTag { }
}

namespace xproperty.meta.tz.__l2
{
    internal struct RawBlock16CastTag { }
}

namespace xproperty.meta.vd.__l2
{
    internal struct CapsuleColliderCastTag { }
}

namespace xproperty.meta.xe.__l2
{
    internal struct WaterCastTag { }
}

namespace xproperty.meta.yu.__l2
{
    internal struct FreeRawBlock8Tag { }
}

namespace xproperty.meta.yy.__l2
{
    internal struct FreeRawBlock16Tag { }
}

namespace xproperty.meta.yz.__l2
{
    internal struct GruntReleaseTag { }
}

namespace xproperty.meta.zb.__l2
{
    internal struct ModelReleaseTag { }
}

namespace xproperty.meta.zc.__l2
{
    internal struct PlayerColliderReleaseTag { }
}

namespace xproperty.meta.zd.__l2
{
    internal struct FreeBlock192Tag { }
}

namespace xproperty.meta.ze.__l2
{
    internal struct FreeBlock12Tag { }
}

namespace xproperty.meta.zh.__l2
{
    internal struct ScriptReleaseTag { }
}

namespace xproperty.meta.zj.__l2
{
    internal struct Level2ReleaseTag { }
}

namespace xproperty.meta.zk.__l2
{
    internal struct RagdollReleaseTag { }
}

namespace xproperty.meta.zl.__l2
{
    internal struct ShotGunReleaseTag { }
}

namespace xproperty.meta.zm.__l2
{
    internal struct UIFontReleaseTag { }
}

namespace xproperty.meta.zn.__l2
{
    internal struct MainMenuReleaseTag { }
}

namespace xproperty.meta.zo.__l2
{
    internal struct AnimationReleaseTag { }
}

namespace xproperty.meta.zp.__l2
{
    internal struct HatchlingReleaseTag { }
}

namespace xproperty.meta.zt.__l2
{
    internal struct PlasmaRifleReleaseTag { }
}

namespace xproperty.meta.zw.__l2
{
    internal struct DetachedRagdollReleaseTag { }
}

namespace xproperty.meta.zy.__l2
{
    internal struct ParentChildReleaseTag { }
}

namespace xproperty.meta.zz.__l2
{
    internal struct MeshColliderReleaseTag { }
}

namespace xproperty.settings.details
{
    internal struct SettingValue { }
}

namespace xproperty.type.aiw.__l2
{
    internal struct SettingCopyAltTag { }
    internal struct SettingCopyTag { }
}
