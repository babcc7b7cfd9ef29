/*
 * Sets up allocation and release helpers for fixed-size unmanaged blocks. Each kind has its own
 * byte count. There are also pointer views that reinterpret a block as floats, and four int copies
 * for SettingValue. Allocators request the kind's size from @new and run a per-kind call on a
 * non-null block; if that call throws, the block goes back to delete with the same size. Release
 * helpers skip null, run the kind's other per-kind call, then delete. Destroy helpers run that
 * call and delete only when bit 0 of flags is set. Tagged variants take a first pointer they never
 * read.
 */
using OffalLib;
using Mathematics;
using Level2ReleaseTag = xproperty.meta.zj.__l2.Level2ReleaseTag;
using PlasmaRifleAllocTag = xproperty.meta.hv.__l3.PlasmaRifleAllocTag;
using PlasmaRifleReleaseTag = xproperty.meta.zt.__l2.PlasmaRifleReleaseTag;
using ShotGunAllocTag = xproperty.meta.ii.__l3.ShotGunAllocTag;
using ShotGunReleaseTag = xproperty.meta.zl.__l2.ShotGunReleaseTag;
using GruntAllocTag = xproperty.meta.ip.__l3.GruntAllocTag;
using GruntReleaseTag = xproperty.meta.yz.__l2.GruntReleaseTag;
using HatchlingAllocTag = xproperty.meta.ix.__l3.HatchlingAllocTag;
using HatchlingReleaseTag = xproperty.meta.zp.__l2.HatchlingReleaseTag;
using MainMenuAllocTag = xproperty.meta.jb.__l3.MainMenuAllocTag;
using MainMenuReleaseTag = xproperty.meta.zn.__l2.MainMenuReleaseTag;
using FreeBlock128Tag = xproperty.meta.FreeBlock128Tag;
using PlayerColliderAllocTag = xproperty.meta.jy.__l3.PlayerColliderAllocTag;
using PlayerColliderReleaseTag = xproperty.meta.zc.__l2.PlayerColliderReleaseTag;
using FreeBlock168Tag = xproperty.meta.FreeBlock168Tag;
using ParentChildAllocTag = xproperty.meta.kl.__l3.ParentChildAllocTag;
using ParentChildReleaseTag = xproperty.meta.zy.__l2.ParentChildReleaseTag;
using NameReleaseTag = xproperty.meta.aac.__l2.NameReleaseTag;
using LightAllocTag = xproperty.meta.LightAllocTag;
using SettingCopyTag = xproperty.type.aiw.__l2.SettingCopyTag;
using SettingCopyAltTag = xproperty.type.aiw.__l2.SettingCopyAltTag;
using SettingValue = xproperty.settings.details.SettingValue;
using FreeBlock92Tag = xproperty.meta.FreeBlock92Tag;
using ScriptReleaseTag = xproperty.meta.zh.__l2.ScriptReleaseTag;
using PathReleaseTag = xproperty.meta.aad.__l2.PathReleaseTag;
using MeshColliderAllocTag = xproperty.meta.lo.__l3.MeshColliderAllocTag;
using MeshColliderReleaseTag = xproperty.meta.zz.__l2.MeshColliderReleaseTag;
using CapsuleColliderAllocTag = xproperty.meta.CapsuleColliderAllocTag;
using CapsuleColliderCastTag = xproperty.meta.vd.__l2.CapsuleColliderCastTag;
using CapsuleColliderReleaseTag = xproperty.meta.CapsuleColliderReleaseTag;
using FreeBlock12Tag = xproperty.meta.ze.__l2.FreeBlock12Tag;
using ModelAllocTag = xproperty.meta.mk.__l3.ModelAllocTag;
using ModelReleaseTag = xproperty.meta.zb.__l2.ModelReleaseTag;
using WaterAllocTag = xproperty.meta.mu.__l3.WaterAllocTag;
using WaterCastTag = xproperty.meta.xe.__l2.WaterCastTag;
using FreeBlock192Tag = xproperty.meta.zd.__l2.FreeBlock192Tag;
using AnimationAllocTag = xproperty.meta.na.__l3.AnimationAllocTag;
using AnimationReleaseTag = xproperty.meta.zo.__l2.AnimationReleaseTag;
using RagdollAllocTag = xproperty.meta.nh.__l3.RagdollAllocTag;
using RagdollReleaseTag = xproperty.meta.zk.__l2.RagdollReleaseTag;
using DetachedRagdollAllocTag = xproperty.meta.nk.__l3.DetachedRagdollAllocTag;
using DetachedRagdollReleaseTag = xproperty.meta.zw.__l2.DetachedRagdollReleaseTag;
using RawBlock16AllocTag = xproperty.meta.nl.__l3.RawBlock16AllocTag;
using RawBlock16CastTag = xproperty.meta.tz.__l2.RawBlock16CastTag;
using FreeRawBlock16Tag = xproperty.meta.yy.__l2.FreeRawBlock16Tag;
using UIFontAllocTag = xproperty.meta.ns.__l3.UIFontAllocTag;
using UIFontReleaseTag = xproperty.meta.zm.__l2.UIFontReleaseTag;
using RawBlock8AllocTag = xproperty.meta.oa.__l3.RawBlock8AllocTag;
using RawBlock8CastTag = xproperty.meta.tx.__l2.RawBlock8CastTag;
using FreeRawBlock8Tag = xproperty.meta.yu.__l2.FreeRawBlock8Tag;
using UIAllocTag = xproperty.meta.UIAllocTag;
using UIReleaseTag = xproperty.meta.UIReleaseTag;

internal unsafe partial class Module1
{
    /// <summary>
    /// The tag is never read, and the body matches ReleaseLevel2. A null p does nothing. Otherwise
    /// ahzb runs on the block as a Level2Component, then the 136 bytes go to delete.
    /// </summary>
    internal static unsafe void ReleaseLevel2Tagged(Level2ReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            // ahzb runs while the block is still held here. Swapping this call with the delete
            // below would hand ahzb an address already given back.
            ahzb((Level2Component*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Untagged form of the Level2 release, with the same null check, the same ahzb call and the
    /// same 136-byte delete.
    /// </summary>
    internal static unsafe void ReleaseLevel2(void* p)
    {
        if ((nint)p != 0L)
        {
            ahzb((Level2Component*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Unlike the Release helpers, this has no null check, so a null component is passed straight
    /// to ahzb.
    /// </summary>
    internal static unsafe void* DestroyLevel2(Level2Component* component, uint flags)
    {
        ahzb(component);
        // Only bit 0 of flags decides deletion. Flags 1 or 3 delete the 136 bytes; flags 0 or 2
        // leave the block allocated after ahzb has run. Higher bits are ignored.
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        // The incoming address is returned in both cases. When bit 0 was set, it has already been
        // passed to delete, so reading through it would touch released memory.
        return component;
    }

    /// <summary>
    /// Neither the tag nor the second argument is read. The 136 bytes requested here are the count
    /// that ReleasePlasmaRifle and DestroyPlasmaRifle pass to delete, so all three must change
    /// together.
    /// </summary>
    internal static unsafe void* AllocatePlasmaRifleTagged(PlasmaRifleAllocTag* tag, void* unused)
    {
        var p = @new(136uL);
        // The flag turns true only after ahza returns normally. The finally block reads it to tell
        // success from a thrown call.
        var constructed = false;
        try
        {
            // If @new yields zero, ahza is skipped, null is returned and the flag is still set, so
            // nothing reaches delete. Otherwise the result is whatever ahza returns, which is not
            // necessarily p.
            var result = ((nint)p != 0L) ? ahza((PlasmaRifleComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            // This is reached with constructed false only when ahza threw. For example, ahza
            // throws on the fresh block, delete(p, 136) runs here, and the exception then carries
            // on to the caller, so the failed call leaves no block behind.
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Same steps as AllocatePlasmaRifleTagged without the tag: request 136 bytes, run ahza if
    /// non-null, and delete on a throw.
    /// </summary>
    internal static unsafe void* AllocatePlasmaRifle(void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahza((PlasmaRifleComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// A null p is ignored. Otherwise ahyz runs on the block before its 136 bytes are passed to
    /// delete.
    /// </summary>
    internal static unsafe void ReleasePlasmaRifleTagged(PlasmaRifleReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyz((PlasmaRifleComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Untagged twin of the PlasmaRifle release; the null check, ahyz call and 136-byte delete are
    /// the same.
    /// </summary>
    internal static unsafe void ReleasePlasmaRifle(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyz((PlasmaRifleComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Always runs ahyz, even on a null component. The block is deleted only when bit 0 of flags is
    /// set, and the address is returned either way.
    /// </summary>
    internal static unsafe void* DestroyPlasmaRifle(PlasmaRifleComponent* component, uint flags)
    {
        ahyz(component);
        // For example, flags 1 deletes after ahyz, while flags 2 leaves the block alive because
        // bit 0 is clear.
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        return component;
    }

    internal static unsafe void* AllocateShotGunTagged(ShotGunAllocTag* tag, void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            // A zero block skips ahyy and yields null without throwing, so callers must check the
            // result for null.
            var result = ((nint)p != 0L) ? ahyy((ShotGunComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            // Cleanup fires only on the exception path; a successful or null result leaves p
            // alone.
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Identical to the tagged ShotGun allocator apart from the tag parameter.
    /// </summary>
    internal static unsafe void* AllocateShotGun(void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyy((ShotGunComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Skips null. Otherwise ahyx runs on the ShotGunComponent, then 136 bytes go to delete, the
    /// count the ShotGun allocators request.
    /// </summary>
    internal static unsafe void ReleaseShotGunTagged(ShotGunReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyx((ShotGunComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Same sequence as ReleaseShotGunTagged without the tag.
    /// </summary>
    internal static unsafe void ReleaseShotGun(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyx((ShotGunComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// ahyx runs unconditionally; the 136-byte delete follows only when flags has bit 0 set.
    /// </summary>
    internal static unsafe void* DestroyShotGun(ShotGunComponent* component, uint flags)
    {
        ahyx(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        return component;
    }

    /// <summary>
    /// Grunt blocks are also 136 bytes. ahyw runs on a non-null block, and the finally hands the
    /// block back to delete if ahyw throws.
    /// </summary>
    internal static unsafe void* AllocateGruntTagged(GruntAllocTag* tag, void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyw((GruntComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                // The size here must stay equal to the one passed to @new above, or the exception
                // path would return a different byte count than was requested.
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Untagged Grunt allocator with the same steps.
    /// </summary>
    internal static unsafe void* AllocateGrunt(void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyw((GruntComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Null-tolerant Grunt release: ahyv runs first, then the 136-byte delete.
    /// </summary>
    internal static unsafe void ReleaseGruntTagged(GruntReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyv((GruntComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Same as ReleaseGruntTagged.
    /// </summary>
    internal static unsafe void ReleaseGrunt(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyv((GruntComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// ahyv always runs. Deletion depends only on bit 0 of flags, and the original address comes
    /// back in every case.
    /// </summary>
    internal static unsafe void* DestroyGrunt(GruntComponent* component, uint flags)
    {
        ahyv(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        return component;
    }

    internal static unsafe void* AllocateHatchlingTagged(HatchlingAllocTag* tag, void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyu((HatchlingComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Untagged Hatchling allocator with the same body.
    /// </summary>
    internal static unsafe void* AllocateHatchling(void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyu((HatchlingComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Null p is a no-op. Otherwise ahyt runs before the 136-byte delete.
    /// </summary>
    internal static unsafe void ReleaseHatchlingTagged(HatchlingReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyt((HatchlingComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Same as ReleaseHatchlingTagged.
    /// </summary>
    internal static unsafe void ReleaseHatchling(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyt((HatchlingComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// ahyt is called without a null check; bit 0 of flags alone controls the delete.
    /// </summary>
    internal static unsafe void* DestroyHatchling(HatchlingComponent* component, uint flags)
    {
        ahyt(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        return component;
    }

    /// <summary>
    /// MainMenu kind, also 136 bytes. ahys runs only on a non-zero block, and a throw from ahys
    /// sends the block back to delete.
    /// </summary>
    internal static unsafe void* AllocateMainMenuTagged(MainMenuAllocTag* tag, void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahys((MainMenuComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Untagged MainMenu allocator with the same steps.
    /// </summary>
    internal static unsafe void* AllocateMainMenu(void* unused)
    {
        var p = @new(136uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahys((MainMenuComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 136uL);
            }
        }
    }

    /// <summary>
    /// Skips null; otherwise ahys's release counterpart ahyr runs, then the 136-byte delete.
    /// </summary>
    internal static unsafe void ReleaseMainMenuTagged(MainMenuReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyr((MainMenuComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// Same as ReleaseMainMenuTagged.
    /// </summary>
    internal static unsafe void ReleaseMainMenu(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyr((MainMenuComponent*)p);
            delete(p, 136uL);
        }
    }

    /// <summary>
    /// ahyr always runs; the delete follows only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyMainMenu(MainMenuComponent* component, uint flags)
    {
        ahyr(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 136uL);
        }
        return component;
    }

    /// <summary>
    /// Passes p straight to delete with 128 bytes. There is no null check and no per-kind call, so
    /// nothing else runs on the block first.
    /// </summary>
    internal static unsafe void FreeBlock128Tagged(FreeBlock128Tag* tag, void* p)
    {
        delete(p, 128uL);
    }

    /// <summary>
    /// Untagged form of the 128-byte free.
    /// </summary>
    internal static unsafe void FreeBlock128(void* p)
    {
        delete(p, 128uL);
    }

    /// <summary>
    /// The 112 bytes here pair with the 112 in the PlayerCollider release and destroy helpers. ahxg
    /// runs on a non-zero block, and a throw from ahxg releases the block.
    /// </summary>
    internal static unsafe void* AllocatePlayerColliderTagged(PlayerColliderAllocTag* tag, void* unused)
    {
        var p = @new(112uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxg((PlayerColliderComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 112uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocatePlayerColliderTagged without the tag.
    /// </summary>
    internal static unsafe void* AllocatePlayerCollider(void* unused)
    {
        var p = @new(112uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxg((PlayerColliderComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 112uL);
            }
        }
    }

    /// <summary>
    /// Null-tolerant: ahxf runs on the block before its 112 bytes go to delete.
    /// </summary>
    internal static unsafe void ReleasePlayerColliderTagged(PlayerColliderReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxf((PlayerColliderComponent*)p);
            delete(p, 112uL);
        }
    }

    /// <summary>
    /// Same as ReleasePlayerColliderTagged.
    /// </summary>
    internal static unsafe void ReleasePlayerCollider(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxf((PlayerColliderComponent*)p);
            delete(p, 112uL);
        }
    }

    /// <summary>
    /// ahxf always runs. With flags 1 the 112 bytes are deleted; with flags 0 they remain.
    /// </summary>
    internal static unsafe void* DestroyPlayerCollider(PlayerColliderComponent* component, uint flags)
    {
        ahxf(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 112uL);
        }
        return component;
    }

    /// <summary>
    /// 168-byte delete with no null check and no call on the contents.
    /// </summary>
    internal static unsafe void FreeBlock168Tagged(FreeBlock168Tag* tag, void* p)
    {
        delete(p, 168uL);
    }

    /// <summary>
    /// Untagged 168-byte free.
    /// </summary>
    internal static unsafe void FreeBlock168(void* p)
    {
        delete(p, 168uL);
    }

    /// <summary>
    /// ParentChild blocks are 40 bytes. ahxi runs only on a non-zero block, and a throw from ahxi
    /// hands the 40 bytes back.
    /// </summary>
    internal static unsafe void* AllocateParentChildTagged(ParentChildAllocTag* tag, void* unused)
    {
        var p = @new(40uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxi((ParentChildComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 40uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateParentChildTagged.
    /// </summary>
    internal static unsafe void* AllocateParentChild(void* unused)
    {
        var p = @new(40uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxi((ParentChildComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 40uL);
            }
        }
    }

    /// <summary>
    /// Null p is ignored. Otherwise ahxj runs, then the 40-byte delete.
    /// </summary>
    internal static unsafe void ReleaseParentChildTagged(ParentChildReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxj((ParentChildComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// Same as ReleaseParentChildTagged.
    /// </summary>
    internal static unsafe void ReleaseParentChild(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxj((ParentChildComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// ahxj runs without a null check; bit 0 of flags decides the 40-byte delete.
    /// </summary>
    internal static unsafe void* DestroyParentChild(ParentChildComponent* component, uint flags)
    {
        ahxj(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 40uL);
        }
        return component;
    }

    /// <summary>
    /// Name blocks are released with the same 40-byte count as ParentChild, after ahpz runs on
    /// them. A null p does nothing.
    /// </summary>
    internal static unsafe void ReleaseNameTagged(NameReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahpz((NameComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// Same as ReleaseNameTagged.
    /// </summary>
    internal static unsafe void ReleaseName(void* p)
    {
        if ((nint)p != 0L)
        {
            ahpz((NameComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// ahpz always runs; the delete follows only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyName(NameComponent* component, uint flags)
    {
        ahpz(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 40uL);
        }
        return component;
    }

    internal static unsafe void* AllocateLightTagged(LightAllocTag* tag, void* unused)
    {
        var p = @new(92uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxk((LightComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 92uL);
            }
        }
    }

    /// <summary>
    /// Untagged Light allocator with the same body.
    /// </summary>
    internal static unsafe void* AllocateLight(void* unused)
    {
        var p = @new(92uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxk((LightComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 92uL);
            }
        }
    }

    /// <summary>
    /// Copies only the first four bytes of S into D, read and written as an int. Any further bytes
    /// of SettingValue stay as they were in D. The tag is unused.
    /// </summary>
    internal static unsafe void CopyIntSettingTagged(SettingCopyTag* tag, SettingValue* D, SettingValue* S)
    {
        *((int*)D) = *((int*)S);
    }

    /// <summary>
    /// Unlike the direct copies, the int is read from the address ahyd returns for S, not from S
    /// itself. It is still written to the first four bytes of D.
    /// </summary>
    internal static unsafe void CopyIntSettingIndirect(SettingValue* D, SettingValue* S)
    {
        var value = (int*)ahyd(S);
        *((int*)D) = *value;
    }

    /// <summary>
    /// Same four-byte int copy as CopyIntSettingTagged, under a different tag type.
    /// </summary>
    internal static unsafe void CopyIntSettingAltTagged(SettingCopyAltTag* tag, SettingValue* D, SettingValue* S)
    {
        *((int*)D) = *((int*)S);
    }

    /// <summary>
    /// Untagged four-byte int copy; if D and S are the same address, nothing changes.
    /// </summary>
    internal static unsafe void CopyIntSetting2(SettingValue* D, SettingValue* S)
    {
        *((int*)D) = *((int*)S);
    }

    /// <summary>
    /// 92-byte delete, the same count AllocateLight requests, with no null check and no call on the
    /// contents.
    /// </summary>
    internal static unsafe void FreeBlock92Tagged(FreeBlock92Tag* tag, void* p)
    {
        delete(p, 92uL);
    }

    /// <summary>
    /// Untagged 92-byte free.
    /// </summary>
    internal static unsafe void FreeBlock92(void* p)
    {
        delete(p, 92uL);
    }

    /// <summary>
    /// Script blocks use 40 bytes. ahxm runs on a non-null block before it goes to delete.
    /// </summary>
    internal static unsafe void ReleaseScriptTagged(ScriptReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxm((ScriptComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// Same as ReleaseScriptTagged.
    /// </summary>
    internal static unsafe void ReleaseScript(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxm((ScriptComponent*)p);
            delete(p, 40uL);
        }
    }

    /// <summary>
    /// ahxm always runs; bit 0 of flags decides whether the 40 bytes are deleted.
    /// </summary>
    internal static unsafe void* DestroyScript(ScriptComponent* component, uint flags)
    {
        ahxm(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 40uL);
        }
        return component;
    }

    /// <summary>
    /// Path blocks use 72 bytes. A null p is skipped; otherwise ahte runs, then the delete.
    /// </summary>
    internal static unsafe void ReleasePathTagged(PathReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahte((PathComponent*)p);
            delete(p, 72uL);
        }
    }

    /// <summary>
    /// Same as ReleasePathTagged.
    /// </summary>
    internal static unsafe void ReleasePath(void* p)
    {
        if ((nint)p != 0L)
        {
            ahte((PathComponent*)p);
            delete(p, 72uL);
        }
    }

    /// <summary>
    /// ahte runs without a null check; flags 1 deletes the 72 bytes, flags 0 keeps them.
    /// </summary>
    internal static unsafe void* DestroyPath(PathComponent* component, uint flags)
    {
        ahte(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 72uL);
        }
        return component;
    }

    /// <summary>
    /// MeshCollider uses 80 bytes. ahxn runs only on a non-zero block, and the finally deletes the
    /// block if ahxn throws.
    /// </summary>
    internal static unsafe void* AllocateMeshColliderTagged(MeshColliderAllocTag* tag, void* unused)
    {
        var p = @new(80uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxn((MeshCollider*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 80uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateMeshColliderTagged.
    /// </summary>
    internal static unsafe void* AllocateMeshCollider(void* unused)
    {
        var p = @new(80uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxn((MeshCollider*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 80uL);
            }
        }
    }

    /// <summary>
    /// Null-tolerant: ahxo runs, then the 80-byte delete.
    /// </summary>
    internal static unsafe void ReleaseMeshColliderTagged(MeshColliderReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxo((MeshCollider*)p);
            delete(p, 80uL);
        }
    }

    /// <summary>
    /// Same as ReleaseMeshColliderTagged.
    /// </summary>
    internal static unsafe void ReleaseMeshCollider(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxo((MeshCollider*)p);
            delete(p, 80uL);
        }
    }

    /// <summary>
    /// ahxo always runs; the 80-byte delete depends only on bit 0 of flags.
    /// </summary>
    internal static unsafe void* DestroyMeshCollider(MeshCollider* component, uint flags)
    {
        ahxo(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 80uL);
        }
        return component;
    }

    /// <summary>
    /// CapsuleCollider uses 112 bytes, the same count as PlayerCollider, with ahxq run on a
    /// non-zero block and cleanup on a throw.
    /// </summary>
    internal static unsafe void* AllocateCapsuleColliderTagged(CapsuleColliderAllocTag* tag, void* unused)
    {
        var p = @new(112uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxq((CapsuleCollider*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 112uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateCapsuleColliderTagged.
    /// </summary>
    internal static unsafe void* AllocateCapsuleCollider(void* unused)
    {
        var p = @new(112uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxq((CapsuleCollider*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 112uL);
            }
        }
    }

    /// <summary>
    /// Reinterprets the collider's address as a float pointer, with no copy and no check. Index 0
    /// reads the block's first four bytes, and a null C yields null.
    /// </summary>
    internal static unsafe float* CapsuleColliderAsFloatPtrTagged(CapsuleColliderCastTag* tag, CapsuleCollider* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// Untagged form of the same pointer cast.
    /// </summary>
    internal static unsafe float* CapsuleColliderAsFloatPtr(CapsuleCollider* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// Skips null; otherwise ahxp runs before the 112-byte delete.
    /// </summary>
    internal static unsafe void ReleaseCapsuleColliderTagged(CapsuleColliderReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxp((CapsuleCollider*)p);
            delete(p, 112uL);
        }
    }

    /// <summary>
    /// Same as ReleaseCapsuleColliderTagged.
    /// </summary>
    internal static unsafe void ReleaseCapsuleCollider(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxp((CapsuleCollider*)p);
            delete(p, 112uL);
        }
    }

    /// <summary>
    /// ahxp always runs; bit 0 of flags decides the 112-byte delete.
    /// </summary>
    internal static unsafe void* DestroyCapsuleCollider(CapsuleCollider* component, uint flags)
    {
        ahxp(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 112uL);
        }
        return component;
    }

    /// <summary>
    /// 12-byte delete with no null check and no call on the contents.
    /// </summary>
    internal static unsafe void FreeBlock12Tagged(FreeBlock12Tag* tag, void* p)
    {
        delete(p, 12uL);
    }

    /// <summary>
    /// Untagged 12-byte free.
    /// </summary>
    internal static unsafe void FreeBlock12(void* p)
    {
        delete(p, 12uL);
    }

    /// <summary>
    /// Model blocks use 208 bytes. ahxs runs only on a non-zero block, and a throw from ahxs sends
    /// the 208 bytes back to delete.
    /// </summary>
    internal static unsafe void* AllocateModelTagged(ModelAllocTag* tag, void* unused)
    {
        var p = @new(208uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxs((ModelComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 208uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateModelTagged.
    /// </summary>
    internal static unsafe void* AllocateModel(void* unused)
    {
        var p = @new(208uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxs((ModelComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 208uL);
            }
        }
    }

    /// <summary>
    /// Null p is ignored. Otherwise ahxt runs, then the 208-byte delete.
    /// </summary>
    internal static unsafe void ReleaseModelTagged(ModelReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxt((ModelComponent*)p);
            delete(p, 208uL);
        }
    }

    /// <summary>
    /// Same as ReleaseModelTagged.
    /// </summary>
    internal static unsafe void ReleaseModel(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxt((ModelComponent*)p);
            delete(p, 208uL);
        }
    }

    /// <summary>
    /// ahxt runs unconditionally; the delete happens only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyModel(ModelComponent* component, uint flags)
    {
        ahxt(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 208uL);
        }
        return component;
    }

    /// <summary>
    /// Water blocks use 192 bytes. ahxu runs on a non-zero block, and a throw from ahxu hands the
    /// block back.
    /// </summary>
    internal static unsafe void* AllocateWaterTagged(WaterAllocTag* tag, void* unused)
    {
        var p = @new(192uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxu((WaterComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 192uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateWaterTagged.
    /// </summary>
    internal static unsafe void* AllocateWater(void* unused)
    {
        var p = @new(192uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxu((WaterComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 192uL);
            }
        }
    }

    /// <summary>
    /// Returns the same address typed as VectorBlock*, with nothing copied, so writes through the
    /// result change the WaterComponent itself. A null C gives null.
    /// </summary>
    internal static unsafe VectorBlock* WaterAsFloatViewTagged(WaterCastTag* tag, WaterComponent* C)
    {
        return (VectorBlock*)C;
    }

    /// <summary>
    /// Untagged form of the Water cast.
    /// </summary>
    internal static unsafe VectorBlock* WaterAsFloatView(WaterComponent* C)
    {
        return (VectorBlock*)C;
    }

    /// <summary>
    /// 192-byte delete, the count the Water allocators request, with no null check and no per-kind
    /// call.
    /// </summary>
    internal static unsafe void FreeBlock192Tagged(FreeBlock192Tag* tag, void* p)
    {
        delete(p, 192uL);
    }

    /// <summary>
    /// Untagged 192-byte free.
    /// </summary>
    internal static unsafe void FreeBlock192(void* p)
    {
        delete(p, 192uL);
    }

    /// <summary>
    /// Animation blocks use 272 bytes. ahlm runs on a non-zero block, and the block goes back to
    /// delete if ahlm throws.
    /// </summary>
    internal static unsafe void* AllocateAnimationTagged(AnimationAllocTag* tag, void* unused)
    {
        var p = @new(272uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahlm((AnimationComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 272uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateAnimationTagged.
    /// </summary>
    internal static unsafe void* AllocateAnimation(void* unused)
    {
        var p = @new(272uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahlm((AnimationComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 272uL);
            }
        }
    }

    /// <summary>
    /// Null-tolerant: ahlf runs, then the 272-byte delete.
    /// </summary>
    internal static unsafe void ReleaseAnimationTagged(AnimationReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahlf((AnimationComponent*)p);
            delete(p, 272uL);
        }
    }

    /// <summary>
    /// Same as ReleaseAnimationTagged.
    /// </summary>
    internal static unsafe void ReleaseAnimation(void* p)
    {
        if ((nint)p != 0L)
        {
            ahlf((AnimationComponent*)p);
            delete(p, 272uL);
        }
    }

    /// <summary>
    /// ahlf always runs; bit 0 of flags decides the 272-byte delete.
    /// </summary>
    internal static unsafe void* DestroyAnimation(AnimationComponent* component, uint flags)
    {
        ahlf(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 272uL);
        }
        return component;
    }

    /// <summary>
    /// Ragdoll blocks are the largest kind here at 456 bytes. ahxw runs on a non-zero block, and a
    /// throw from ahxw releases it.
    /// </summary>
    internal static unsafe void* AllocateRagdollTagged(RagdollAllocTag* tag, void* unused)
    {
        var p = @new(456uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxw((RagdollComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 456uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateRagdollTagged.
    /// </summary>
    internal static unsafe void* AllocateRagdoll(void* unused)
    {
        var p = @new(456uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxw((RagdollComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 456uL);
            }
        }
    }

    /// <summary>
    /// Skips null; otherwise ahxv runs before the 456-byte delete.
    /// </summary>
    internal static unsafe void ReleaseRagdollTagged(RagdollReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxv((RagdollComponent*)p);
            delete(p, 456uL);
        }
    }

    /// <summary>
    /// Same as ReleaseRagdollTagged.
    /// </summary>
    internal static unsafe void ReleaseRagdoll(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxv((RagdollComponent*)p);
            delete(p, 456uL);
        }
    }

    /// <summary>
    /// ahxv runs without a null check; flags 1 deletes the 456 bytes, flags 0 keeps them.
    /// </summary>
    internal static unsafe void* DestroyRagdoll(RagdollComponent* component, uint flags)
    {
        ahxv(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 456uL);
        }
        return component;
    }

    /// <summary>
    /// DetachedRagdoll blocks use only 56 bytes, so the two ragdoll kinds' sizes must not be mixed
    /// up. ahxx runs on a non-zero block, with cleanup if it throws.
    /// </summary>
    internal static unsafe void* AllocateDetachedRagdollTagged(DetachedRagdollAllocTag* tag, void* unused)
    {
        var p = @new(56uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxx((DetachedRagdollComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 56uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateDetachedRagdollTagged.
    /// </summary>
    internal static unsafe void* AllocateDetachedRagdoll(void* unused)
    {
        var p = @new(56uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahxx((DetachedRagdollComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 56uL);
            }
        }
    }

    /// <summary>
    /// Null p is ignored. Otherwise ahxy runs, then the 56-byte delete.
    /// </summary>
    internal static unsafe void ReleaseDetachedRagdollTagged(DetachedRagdollReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahxy((DetachedRagdollComponent*)p);
            delete(p, 56uL);
        }
    }

    /// <summary>
    /// Same as ReleaseDetachedRagdollTagged.
    /// </summary>
    internal static unsafe void ReleaseDetachedRagdoll(void* p)
    {
        if ((nint)p != 0L)
        {
            ahxy((DetachedRagdollComponent*)p);
            delete(p, 56uL);
        }
    }

    /// <summary>
    /// ahxy always runs; bit 0 of flags decides the 56-byte delete.
    /// </summary>
    internal static unsafe void* DestroyDetachedRagdoll(DetachedRagdollComponent* component, uint flags)
    {
        ahxy(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 56uL);
        }
        return component;
    }

    internal static unsafe void* AllocateRawBlock16Tagged(RawBlock16AllocTag* tag, void* unused)
    {
        return @new(16uL);
    }

    /// <summary>
    /// Untagged 16-byte allocation.
    /// </summary>
    internal static unsafe void* AllocateRawBlock16(void* unused)
    {
        return @new(16uL);
    }

    /// <summary>
    /// Address cast only. For a PackedVector held in a block from AllocateRawBlock16, the 16 bytes
    /// cover float indices 0 to 3. A null C gives null.
    /// </summary>
    internal static unsafe float* RawBlock16AsFloatViewTagged(RawBlock16CastTag* tag, PackedVector* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// Untagged form of the 16-byte float view.
    /// </summary>
    internal static unsafe float* RawBlock16AsFloatView(PackedVector* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// 16-byte delete matching AllocateRawBlock16, with no null check.
    /// </summary>
    internal static unsafe void FreeRawBlock16Tagged(FreeRawBlock16Tag* tag, void* p)
    {
        delete(p, 16uL);
    }

    /// <summary>
    /// Untagged 16-byte free.
    /// </summary>
    internal static unsafe void FreeRawBlock16(void* p)
    {
        delete(p, 16uL);
    }

    /// <summary>
    /// UIFont blocks use 80 bytes. ahyq runs on a non-zero block, and the block goes back to delete
    /// if ahyq throws.
    /// </summary>
    internal static unsafe void* AllocateUIFontTagged(UIFontAllocTag* tag, void* unused)
    {
        var p = @new(80uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyq((UIFontComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 80uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateUIFontTagged.
    /// </summary>
    internal static unsafe void* AllocateUIFont(void* unused)
    {
        var p = @new(80uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyq((UIFontComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 80uL);
            }
        }
    }

    /// <summary>
    /// Null-tolerant: ahyp runs, then the 80-byte delete.
    /// </summary>
    internal static unsafe void ReleaseUIFontTagged(UIFontReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyp((UIFontComponent*)p);
            delete(p, 80uL);
        }
    }

    /// <summary>
    /// Same as ReleaseUIFontTagged.
    /// </summary>
    internal static unsafe void ReleaseUIFont(void* p)
    {
        if ((nint)p != 0L)
        {
            ahyp((UIFontComponent*)p);
            delete(p, 80uL);
        }
    }

    /// <summary>
    /// ahyp always runs; bit 0 of flags decides the 80-byte delete.
    /// </summary>
    internal static unsafe void* DestroyUIFont(UIFontComponent* component, uint flags)
    {
        ahyp(component);
        if ((flags & 1u) != 0L)
        {
            delete(component, 80uL);
        }
        return component;
    }

    internal static unsafe void* AllocateRawBlock8Tagged(RawBlock8AllocTag* tag, void* unused)
    {
        return @new(8uL);
    }

    /// <summary>
    /// Untagged 8-byte allocation.
    /// </summary>
    internal static unsafe void* AllocateRawBlock8(void* unused)
    {
        return @new(8uL);
    }

    /// <summary>
    /// Address cast only. In a block from AllocateRawBlock8, the 8 bytes cover float indices 0 and
    /// 1.
    /// </summary>
    internal static unsafe float* RawBlock8AsFloatViewTagged(RawBlock8CastTag* tag, FloatBlock* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// Untagged form of the 8-byte float view.
    /// </summary>
    internal static unsafe float* RawBlock8AsFloatView(FloatBlock* C)
    {
        return (float*)C;
    }

    /// <summary>
    /// 8-byte delete matching AllocateRawBlock8, with no null check.
    /// </summary>
    internal static unsafe void FreeRawBlock8Tagged(FreeRawBlock8Tag* tag, void* p)
    {
        delete(p, 8uL);
    }

    /// <summary>
    /// Untagged 8-byte free.
    /// </summary>
    internal static unsafe void FreeRawBlock8(void* p)
    {
        delete(p, 8uL);
    }

    /// <summary>
    /// UI blocks use 64 bytes. ahyo runs only on a non-zero block, and a throw from ahyo hands the
    /// 64 bytes back to delete.
    /// </summary>
    internal static unsafe void* AllocateUITagged(UIAllocTag* tag, void* unused)
    {
        var p = @new(64uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyo((UIComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 64uL);
            }
        }
    }

    /// <summary>
    /// Same as AllocateUITagged without the tag.
    /// </summary>
    internal static unsafe void* AllocateUI(void* unused)
    {
        var p = @new(64uL);
        var constructed = false;
        try
        {
            var result = ((nint)p != 0L) ? ahyo((UIComponent*)p) : null;
            constructed = true;
            return result;
        }
        finally
        {
            if (!constructed)
            {
                delete(p, 64uL);
            }
        }
    }

    /// <summary>
    /// A null p does nothing. Otherwise ahyn runs on the UIComponent, then its 64 bytes go to
    /// delete, the count the UI allocators request.
    /// </summary>
    internal static unsafe void ReleaseUITagged(UIReleaseTag* tag, void* p)
    {
        if ((nint)p != 0L)
        {
            ahyn((UIComponent*)p);
            delete(p, 64uL);
        }
    }
}
