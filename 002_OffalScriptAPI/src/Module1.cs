/*
 * Small unsafe helpers that work on raw pointers into native-layout containers, cursors and
 * entity/animation pools. Most of them return their argument unchanged, swap or exchange pointer
 * slots, or cast one container base pointer to another allocator type. The allocation helpers turn
 * an element count into a byte size, checking it against an overflow bound, then pass it to
 * AllocateBytes. AllocateBytes returns null for zero bytes and sends sizes of 4096 or more to
 * AllocateLargeBlock. The matching Deallocate helpers recompute the byte size with the same
 * stride, so callers must pass back the count they allocated with.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Identity accessor: hands back the same cursor pointer so callers can chain through it;
    /// nothing is read or copied.
    /// </summary>
    internal static unsafe std2.SourceCursor* ReturnSourceCursor(std2.SourceCursor* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.KeyPosition** ReturnKeyPositionHandle(OffalLib.KeyPosition** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Dereferences the handle and returns the KeyPosition pointer stored in it. The cast matches
    /// the parameter's own type, so it changes nothing, and a null handle is not checked before the
    /// read.
    /// </summary>
    internal static unsafe OffalLib.KeyPosition* LoadKeyPosition(OffalLib.KeyPosition** _It)
    {
        return *(OffalLib.KeyPosition**)_It;
    }

    /// <summary>
    /// Same single load as LoadKeyPosition; either one may be called, because the results are
    /// identical.
    /// </summary>
    internal static unsafe OffalLib.KeyPosition* LoadKeyPositionAlt(OffalLib.KeyPosition** _Se)
    {
        return *(OffalLib.KeyPosition**)_Se;
    }

    internal static unsafe std2.TargetCursor* ReturnTargetCursor(std2.TargetCursor* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.KeyScale** ReturnKeyScaleHandle(OffalLib.KeyScale** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the KeyScale pointer out of the handle slot, with no null check on the handle.
    /// </summary>
    internal static unsafe OffalLib.KeyScale* LoadKeyScale(OffalLib.KeyScale** _It)
    {
        return *(OffalLib.KeyScale**)_It;
    }

    internal static unsafe OffalLib.KeyScale* LoadKeyScaleAlt(OffalLib.KeyScale** _Se)
    {
        return *(OffalLib.KeyScale**)_Se;
    }

    internal static unsafe std2.CursorRange* ReturnCursorRange(std2.CursorRange* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.KeyRotation** ReturnKeyRotationHandle(OffalLib.KeyRotation** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the KeyRotation pointer out of the handle slot, with no null check on the handle.
    /// </summary>
    internal static unsafe OffalLib.KeyRotation* LoadKeyRotation(OffalLib.KeyRotation** _It)
    {
        return *(OffalLib.KeyRotation**)_It;
    }

    internal static unsafe OffalLib.KeyRotation* LoadKeyRotationAlt(OffalLib.KeyRotation** _Se)
    {
        return *(OffalLib.KeyRotation**)_Se;
    }

    internal static unsafe std2.SortedRange* ReturnSortedRange(std2.SortedRange* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong** ReturnULongHandle(ulong** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.ListHandle* ReturnListHandle(std2.ListHandle* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps the two pointer slots through a temporary. If both arguments are the same slot, the
    /// value ends up unchanged.
    /// </summary>
    internal static unsafe void SwapEntityNodeRefs(Entities.EntityNodeRef** _Left, Entities.EntityNodeRef** _Right)
    {
        Entities.EntityNodeRef* _Tmp = *(Entities.EntityNodeRef**)_Left;
        *(Entities.EntityNodeRef**)_Left = *(Entities.EntityNodeRef**)_Right;
        *(Entities.EntityNodeRef**)_Right = _Tmp;
    }

    internal static unsafe Entities.EntityNodeBase* ReturnEntityNodeBase(Entities.EntityNodeBase* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Converts an element count to a byte size at 20 bytes per element.
    /// </summary>
    internal static ulong ScaleByTwentyBytes(ulong _Count)
    {
        // 922337203685477580 is the largest count whose product with 20 fits in a ulong:
        // 922337203685477580 × 20 = 18446744073709551600, which is 15 below ulong.MaxValue. Any
        // larger count takes the _Xlen path before the multiply.
        if (922337203685477580uL < _Count)
        {
            _Xlen();
        }

        return _Count * 20;
    }

    /// <summary>
    /// Advances the cursor in place by treating its first 8 bytes as a position and adding a
    /// 32-byte stride. For example, a stored 1000 becomes 1032. The cursor is returned so that
    /// calls can be chained.
    /// </summary>
    internal static unsafe std2.ForwardCursor* AdvanceForwardCursor(std2.ForwardCursor* _This)
    {
        *(long*)_This = *(long*)_This + 32;
        return _This;
    }

    /// <summary>
    /// Releases the buffer only if its first 8 bytes, read as an address, are nonzero. A zeroed
    /// handle means nothing was allocated, so calling this on an empty buffer does nothing.
    /// </summary>
    internal static unsafe void ReleaseBufferIfAllocated(std2.ReleaseBuffer* _This)
    {
        ulong _Uptr = *(ulong*)_This;
        if (_Uptr != 0)
        {
            ReleaseBufferMemory(_Uptr);
        }
    }

    /// <summary>
    /// Checks the requested capacity against MaxDbaCount before reallocating. A request above that
    /// limit goes to ThrowVectorLengthError first, and a request equal to it is allowed.
    /// </summary>
    internal static unsafe void ReserveVectorCapacity(std2.VectorHandle* _This, ulong _Newcapacity)
    {
        if (MaxDbaCount(_This) < _Newcapacity)
        {
            ThrowVectorLengthError();
        }

        ReallocateVector(_This, _Newcapacity);
    }

    /// <summary>
    /// Same zero-address guard as ReleaseBufferIfAllocated, applied to a deque handle.
    /// </summary>
    internal static unsafe void ReleaseDequeIfAllocated(std2.DequeHandle* _This)
    {
        ulong _Uptr = *(ulong*)_This;
        if (_Uptr != 0)
        {
            ReleaseDequeMemory(_Uptr);
        }
    }

    /// <summary>
    /// Same guard-then-reallocate order as ReserveVectorCapacity, using MaxDbbCount and the string
    /// error helper.
    /// </summary>
    internal static unsafe void ReserveStringCapacity(std2.StringHandle* _This, ulong _Newcapacity)
    {
        if (MaxDbbCount(_This) < _Newcapacity)
        {
            ThrowStringLengthError();
        }

        ReallocateString(_This, _Newcapacity);
    }

    /// <summary>
    /// Frees through ReleaseBufferHandleMemory only when the stored address is nonzero.
    /// </summary>
    internal static unsafe void ReleaseBufferHandleIfAllocated(std2.BufferHandle* _This)
    {
        ulong _Uptr = *(ulong*)_This;
        if (_Uptr != 0)
        {
            ReleaseBufferHandleMemory(_Uptr);
        }
    }

    /// <summary>
    /// Same guard-then-reallocate order for a map, bounded by MaxDbcCount.
    /// </summary>
    internal static unsafe void ReserveMapCapacity(std2.MapHandle* _This, ulong _Newcapacity)
    {
        if (MaxDbcCount(_This) < _Newcapacity)
        {
            ThrowMapLengthError();
        }

        ReallocateMap(_This, _Newcapacity);
    }

    /// <summary>
    /// Assignment operator that copies no fields: it only returns the target, so _Right has no
    /// effect.
    /// </summary>
    [SpecialName]
    internal static unsafe std2.ListNode* AssignListNode(std2.ListNode* _This, std2.ListNode* _Right)
    {
        return _This;
    }

    internal static unsafe Entities.EntityNodeRef** ReturnEntityNodeRefHandle(Entities.EntityNodeRef** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.AllocatorRef* ReturnNodeBase(std2.AllocatorRef* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange: saves the current pointer in _Val, overwrites it with the pointer read from
    /// _New_val, and returns the saved old value. _New_val itself is left unchanged.
    /// </summary>
    internal static unsafe Entities.EntityRef* ExchangeEntityRef(Entities.EntityRef** _Val, void** _New_val)
    {
        Entities.EntityRef* _Tmp = *(Entities.EntityRef**)_Val;
        *(void**)_Val = *(void**)_New_val;
        return _Tmp;
    }

    /// <summary>
    /// Delegates to the distinct-address check, so moving a cursor onto itself does nothing.
    /// </summary>
    internal static unsafe void MoveListCursor(std2.ListCursor* _Left, std2.ListCursor* _Right)
    {
        MoveListCursorIfDistinct(_Left, _Right);
    }

    internal static unsafe void MoveTreeCursor(std2.TreeCursor* _Left, std2.TreeCursor* _Right)
    {
        MoveTreeCursorIfDistinct(_Left, _Right);
    }

    /// <summary>
    /// Swaps two type_info pointer slots through a temporary.
    /// </summary>
    internal static unsafe void SwapTypeInfoRefs(Entities.type_info** _Left, Entities.type_info** _Right)
    {
        Entities.type_info* _Tmp = *(Entities.type_info**)_Left;
        *(Entities.type_info**)_Left = *(Entities.type_info**)_Right;
        *(Entities.type_info**)_Right = _Tmp;
    }

    /// <summary>
    /// Swaps whole deletion_policy values by copying them, not the pointers to them.
    /// </summary>
    internal static unsafe void SwapDeletionPolicies(Entities.deletion_policy* _Left, Entities.deletion_policy* _Right)
    {
        Entities.deletion_policy _Tmp = *(Entities.deletion_policy*)_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static unsafe std2.ListCursor* ReturnListCursor(std2.ListCursor* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.TreeCursor* ReturnTreeCursor(std2.TreeCursor* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.AllocatorRef* ReturnNodeBaseAlt(std2.AllocatorRef* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.EntityRef** ReturnEntityRefHandle(Entities.EntityRef** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.type_info** ReturnTypeInfoHandle(Entities.type_info** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.deletion_policy* ReturnDeletionPolicy(Entities.deletion_policy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.TreeNode* ReturnTreeNode(std2.TreeNode* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for an entity double-pointer slot: returns the old value and leaves the new one
    /// stored in _Val.
    /// </summary>
    internal static unsafe Entities.entity** ExchangeEntityHandle(Entities.entity*** _Val, void** _New_val)
    {
        Entities.entity** _Tmp = *(Entities.entity***)_Val;
        *(void**)_Val = *(void**)_New_val;
        return _Tmp;
    }

    internal static unsafe std2.AllocatorTag* ReturnAllocatorTag(std2.AllocatorTag* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for a single entity pointer slot, with the same old-value return as the other
    /// exchange helpers.
    /// </summary>
    internal static unsafe Entities.entity* ExchangeEntityId(Entities.entity** _Val, void** _New_val)
    {
        Entities.entity* _Tmp = *(Entities.entity**)_Val;
        *(void**)_Val = *(void**)_New_val;
        return _Tmp;
    }

    /// <summary>
    /// Self-assignment guard: AssignListNodeLink runs only when the two cursors live at different
    /// addresses, so an aliased copy cannot overwrite its own source.
    /// </summary>
    internal static unsafe void MoveListCursorIfDistinct(std2.ListCursor* _This, std2.ListCursor* _Right)
    {
        if ((nint)_This != (nint)_Right)
        {
            AssignListNodeLink((std2.ListNodeLink*)_This, (std2.ListNodeLink*)_Right);
        }
    }

    /// <summary>
    /// Tree-cursor form of the same address-inequality guard before AssignTreeNodeLink.
    /// </summary>
    internal static unsafe void MoveTreeCursorIfDistinct(std2.TreeCursor* _This, std2.TreeCursor* _Right)
    {
        if ((nint)_This != (nint)_Right)
        {
            AssignTreeNodeLink((std2.TreeNodeLink*)_This, (std2.TreeNodeLink*)_Right);
        }
    }

    internal static unsafe std2.TreeNode* ReturnTreeNodeAlt(std2.TreeNode* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.entity*** ReturnEntityIdHandle(Entities.entity*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void MoveListHandle(std2.ListHandle* _This, std2.ListHandle* _Right)
    {
        MoveListHandleIfDistinct(_This, _Right);
    }

    internal static unsafe std2.ListCursor* ReturnListCursorAlt(std2.ListCursor* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Swap of two tree nodes that does no work and leaves both nodes untouched.
    /// </summary>
    internal static unsafe void NoOpTreeNodeSwap(std2.TreeNode* _This, std2.TreeNode* _Right)
    {
    }

    internal static unsafe std2.TreeCursor* ReturnTreeCursorAlt(std2.TreeCursor* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpAllocatorSwap(std2.AllocatorTag* _This, std2.AllocatorTag* _Right)
    {
    }

    /// <summary>
    /// Swaps two entity** slots through a temporary.
    /// </summary>
    internal static unsafe void SwapEntityHandles(Entities.entity*** _Left, Entities.entity*** _Right)
    {
        Entities.entity** _Tmp = *(Entities.entity***)_Left;
        *(Entities.entity***)_Left = *(Entities.entity***)_Right;
        *(Entities.entity***)_Right = _Tmp;
    }

    internal static unsafe void SwapEntityIds(Entities.entity** _Left, Entities.entity** _Right)
    {
        Entities.entity* _Tmp = *(Entities.entity**)_Left;
        *(Entities.entity**)_Left = *(Entities.entity**)_Right;
        *(Entities.entity**)_Right = _Tmp;
    }

    /// <summary>
    /// Copies the list link only when the handles differ, the same self-move guard as
    /// MoveListCursorIfDistinct.
    /// </summary>
    internal static unsafe void MoveListHandleIfDistinct(std2.ListHandle* _This, std2.ListHandle* _Right)
    {
        if ((nint)_This != (nint)_Right)
        {
            AssignListLink((std2.ListLink*)_This, (std2.ListLink*)_Right);
        }
    }

    internal static unsafe std2.ListHandle* ReturnListHandleAlt(std2.ListHandle* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpNodeBaseSwap(std2.AllocatorRef* _This, std2.AllocatorRef* _Right)
    {
    }

    internal static unsafe void SwapEntityRefs(Entities.EntityRef** _Left, Entities.EntityRef** _Right)
    {
        Entities.EntityRef* _Tmp = *(Entities.EntityRef**)_Left;
        *(Entities.EntityRef**)_Left = *(Entities.EntityRef**)_Right;
        *(Entities.EntityRef**)_Right = _Tmp;
    }

    internal static unsafe Entities.EntityRef** ReturnEntityRefHandleAlt(Entities.EntityRef** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Answers every type query with null, whatever type_info is passed.
    /// </summary>
    internal static unsafe void* NullRefCountPointer(std2._Ref_count_base* _This, type_info* ___1)
    {
        return null;
    }

    /// <summary>
    /// Byte size at 4 bytes per element. 4611686018427387903 × 4 = 18446744073709551612, the
    /// largest multiple of 4 that fits in a ulong.
    /// </summary>
    internal static ulong ScaleByFourBytes(ulong _Count)
    {
        if (4611686018427387903uL < _Count)
        {
            _Xlen();
        }

        return _Count * 4;
    }

    /// <summary>
    /// Accepts an iterator base and a pointer and does nothing with either.
    /// </summary>
    internal static unsafe void NoOpIteratorBase(std2._Iterator_base0* _This, void* ___1)
    {
    }

    /// <summary>
    /// Assignment operator that copies nothing and returns the target unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std2.ComponentTag* AssignTupleHolder(std2.ComponentTag* _This, std2.ComponentTag* _Right)
    {
        return _This;
    }

    internal static unsafe void NoOpRefCountBase(std2._Ref_count_base* _This)
    {
    }

    /// <summary>
    /// Accepts any order value without checking or rejecting it.
    /// </summary>
    internal static void _Check_memory_order(uint _Order)
    {
    }

    /// <summary>
    /// Returns ulong.MaxValue as the size limit.
    /// </summary>
    internal static ulong MaxUnsignedLong()
    {
        return 18446744073709551615uL;
    }

    /// <summary>
    /// The char allocator's limit is long.MaxValue, which matches the count bound that
    /// AllocateCharBuffer checks.
    /// </summary>
    internal static unsafe ulong MaxSignedLongCharAlloc(std2.CharAllocator* ___0)
    {
        return 9223372036854775807uL;
    }

    internal static unsafe std2.CharAllocator* CastToCharAllocator(std2.CharStorage* _This)
    {
        return (std2.CharAllocator*)_This;
    }

    internal static unsafe std2.CharAllocator* CastToCharAllocatorAlt(std2.CharStorageAlt* _This)
    {
        return (std2.CharAllocator*)_This;
    }

    /// <summary>
    /// One below the 9223372036854775807 bound in AllocateCharBufferWithCapacity. A capacity at
    /// this value, plus the one extra element that method adds, lands exactly on that bound and
    /// passes its check.
    /// </summary>
    internal static unsafe ulong MaxSizeCharStorage(std2.CharStorageAlt* ___0)
    {
        return 9223372036854775806uL;
    }

    /// <summary>
    /// Byte size at 2 bytes per element. 9223372036854775807 × 2 = 18446744073709551614 still fits
    /// in a ulong.
    /// </summary>
    internal static ulong ScaleByTwoBytes(ulong _Count)
    {
        if (9223372036854775807uL < _Count)
        {
            _Xlen();
        }

        return _Count * 2;
    }

    /// <summary>
    /// Allocates room for _Count chars; the allocator argument is not read.
    /// </summary>
    internal static unsafe char* AllocateCharBuffer(std2.CharAllocator* _Al, ulong _Count)
    {
        // A C# char is 2 bytes, so this bound keeps _Count × 2 within a ulong before the multiply
        // below.
        if (9223372036854775807uL < _Count)
        {
            _Xlen();
        }

        // A count of zero gives zero bytes, and AllocateBytes then returns null instead of a
        // buffer.
        return (char*)AllocateBytes(_Count * (ulong)sizeof(char));
    }

    /// <summary>
    /// Same as AllocateCharBuffer, but the count is read once into _Temp, so the check and the
    /// multiply use the same value.
    /// </summary>
    internal static unsafe char* AllocateCharBufferFromPointer(std2.CharAllocator* _Al, ulong* _Count)
    {
        ulong _Temp = *_Count;
        if (9223372036854775807uL < _Temp)
        {
            _Xlen();
        }

        return (char*)AllocateBytes(_Temp * (ulong)sizeof(char));
    }

    /// <summary>
    /// Allocates capacity + 1 chars and leaves *_Capacity as it was once done. For example,
    /// capacity 15 allocates 16 chars (32 bytes), and *_Capacity reads 15 again afterwards.
    /// </summary>
    internal static unsafe char* AllocateCharBufferWithCapacity(std2.CharAllocator* _Al, ulong* _Capacity)
    {
        *_Capacity = *_Capacity + 1;
        // The overflow check runs on the incremented value, so the extra element is included in
        // the bound.
        ulong _Temp = *_Capacity;
        if (9223372036854775807uL < _Temp)
        {
            _Xlen();
        }

        // After this allocation *_Capacity is decremented back, so the caller keeps the logical
        // capacity, not the allocated element count.
        char* _Pointer = (char*)AllocateBytes(_Temp * (ulong)sizeof(char));
        *_Capacity = *_Capacity - 1;
        return _Pointer;
    }

    /// <summary>
    /// Stores the source pointer into _Location and returns _Location for chaining.
    /// </summary>
    internal static unsafe char** CopyCharPointer(char** _Location, char** _Val)
    {
        *(char**)_Location = *(char**)_Val;
        return _Location;
    }

    internal static unsafe char** ReturnCharPointerHandle(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer through an nint reinterpretation, which has the same effect as a direct
    /// pointer store.
    /// </summary>
    internal static unsafe void AssignCharPointer(char** _Obj, char** _Val)
    {
        *(nint*)_Obj = (nint)(*(char**)_Val);
    }

    internal static unsafe char* ReturnCharPointer(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std2.CharAllocator* ReturnCharAllocator(std2.CharAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.CharAllocator* ReturnCharAllocatorAlt(std2.CharAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.CharBuffer* ReturnCharBuffer(std2.CharBuffer* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpCharStorageSwap(std2.CharStorageAlt* _This, std2.CharStorageAlt* _Right)
    {
    }

    internal static unsafe char** CopyCharPointerAlt(char** _Location, char** _Val)
    {
        *(char**)_Location = *(char**)_Val;
        return _Location;
    }

    internal static unsafe char** ReturnCharPointerHandleAlt(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** ReturnCharPointerHandleBeta(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignCharPointerAlt(char** _Obj, char** _Val)
    {
        *(nint*)_Obj = (nint)(*(char**)_Val);
    }

    internal static unsafe void NoOpCharBuffer(std2.CharBuffer* _This)
    {
    }

    internal static unsafe void NoOpCharBufferTag(std2.CharBuffer.CharBufferTag* _This)
    {
    }

    internal static unsafe void NoOpCharBufferAlt(std2.CharBuffer* _This)
    {
    }

    internal static unsafe void NoOpCharStorage(std2.CharStorage* _This)
    {
    }

    internal static unsafe std2.CharAllocator* CastToCharAllocatorBeta(std2.CharStorage* _This)
    {
        return (std2.CharAllocator*)_This;
    }

    internal static unsafe std2.CharAllocator* CastToCharAllocatorGamma(std2.CharStorageAlt* _This)
    {
        return (std2.CharAllocator*)_This;
    }

    /// <summary>
    /// Recomputes the byte size as _Count × 2, so _Count must be the same count used for the
    /// allocation.
    /// </summary>
    internal static unsafe void DeallocateCharBuffer(std2.CharAllocator* _Al, char* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * (ulong)sizeof(char));
    }

    /// <summary>
    /// Frees (capacity + 1) × 2 bytes, mirroring the +1 in AllocateCharBufferWithCapacity. For
    /// capacity 15 that is 32 bytes, the same size that was allocated.
    /// </summary>
    internal static unsafe void DeallocateCharBufferWithCapacity(std2.CharAllocator* _Al, char* _Old_ptr, ulong _Capacity)
    {
        DeallocateBytes((void*)_Old_ptr, (_Capacity + 1) * (ulong)sizeof(char));
    }

    internal static unsafe void NoOpCharPointer(char** _Obj)
    {
    }

    internal static unsafe void NoOpCharBufferTagAlt(std2.CharBuffer.CharBufferTag* _This)
    {
    }

    /// <summary>
    /// Copies one 16-bit char from _Right into _Left.
    /// </summary>
    internal static unsafe void CopyUShortValue(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe void CopyUShortValueAlt(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Local guard used only as a target for Interlocked.Increment.
    /// </summary>
    internal static void _Atomic_thread_fence(uint _Order)
    {
        int _Guard = 0;
        // The nonzero test is implied by the == 5 test, so only order 5 reaches the barrier, and
        // every other value returns without one.
        if (_Order != 0 && _Order == 5)
        {
            // Interlocked.Increment performs a full memory barrier in .NET; incrementing a local
            // counter here is only a way to get that barrier.
            Interlocked.Increment(ref _Guard);
        }
    }

    /// <summary>
    /// Enum form of the same fence: only memory_order_seq_cst issues the Interlocked barrier, and
    /// relaxed and every other order do nothing.
    /// </summary>
    internal static void atomic_thread_fence(std2.memory_order _Order)
    {
        int _Guard = 0;
        if (_Order != std2.memory_order.memory_order_relaxed && _Order == std2.memory_order.memory_order_seq_cst)
        {
            Interlocked.Increment(ref _Guard);
        }
    }

    /// <summary>
    /// Returns the proxy pointer unchanged; the allocator and container arguments are ignored.
    /// </summary>
    internal static unsafe std2._Fake_proxy_ptr_impl* ReturnFakeProxyPointer(std2._Fake_proxy_ptr_impl* _This, std2._Fake_allocator* ___1, std2._Container_base0* ___2)
    {
        return _This;
    }

    /// <summary>
    /// The byte allocator reports ulong.MaxValue as its limit.
    /// </summary>
    internal static unsafe ulong MaxSizeByteAllocator(std2.ByteAllocator* ___0)
    {
        return 18446744073709551615uL;
    }

    internal static unsafe std2.ByteAllocator* CastToByteAllocator(std2.ByteStorage* _This)
    {
        return (std2.ByteAllocator*)_This;
    }

    internal static unsafe std2.ByteAllocator* CastToByteAllocatorAlt(std2.ByteStorageAlt* _This)
    {
        return (std2.ByteAllocator*)_This;
    }

    /// <summary>
    /// Returns the pointer to the larger value. On a tie it returns _Left, for example 5 vs 5 gives
    /// _Left.
    /// </summary>
    internal static unsafe ulong* MaxULongPointer(ulong* _Left, ulong* _Right)
    {
        return *_Left >= *_Right ? _Left : _Right;
    }

    /// <summary>
    /// Despite its name, this returns the pointer to the smaller value, with _Left winning ties.
    /// For example, left 3 and right 7 give _Left, and left 9 and right 7 give _Right.
    /// </summary>
    internal static unsafe ulong* MaxULongPointerAlt(ulong* _Left, ulong* _Right)
    {
        return *_Right >= *_Left ? _Left : _Right;
    }

    internal static long MaxSignedLong()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Byte storage limit of long.MaxValue, half the range the byte allocator itself reports.
    /// </summary>
    internal static unsafe ulong MaxSizeByteStorage(std2.ByteStorageAlt* ___0)
    {
        return 9223372036854775807uL;
    }

    /// <summary>
    /// Passes only null arguments and zeros to _invoke_watson.
    /// </summary>
    internal static unsafe void ThrowBadAlloc(stdext.bad_alloc* _This)
    {
        _invoke_watson(null, null, null, 0u, 0uL);
    }

    internal static unsafe void* AllocateRaw(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// Central allocation entry point that the typed helpers in this class call after computing a
    /// byte size.
    /// </summary>
    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        // Zero bytes returns null without calling an allocator, so every typed helper gives null
        // for a zero count.
        if (_Bytes == 0)
        {
            return null;
        }

        // Requests of 4096 bytes and up go to AllocateLargeBlock, and smaller ones to @new. For
        // example, 4095 bytes uses @new and 4096 uses the large-block path.
        if (_Bytes >= 4096)
        {
            return AllocateLargeBlock(_Bytes);
        }

        return @new(_Bytes);
    }

    internal static ulong ReturnCount(ulong _Count)
    {
        return _Count;
    }

    /// <summary>
    /// Bytes are 1 byte each, so the count is passed to AllocateBytes as is, with no overflow check
    /// needed.
    /// </summary>
    internal static unsafe sbyte* AllocateSByteBuffer(std2.ByteAllocator* _Al, ulong _Count)
    {
        return (sbyte*)AllocateBytes(_Count);
    }

    internal static unsafe sbyte* AllocateSByteBufferFromPointer(std2.ByteAllocator* _Al, ulong* _Count)
    {
        return (sbyte*)AllocateBytes(*_Count);
    }

    /// <summary>
    /// Byte form of the capacity + 1 pattern: capacity 15 allocates 16 bytes, then *_Capacity is
    /// restored to 15.
    /// </summary>
    internal static unsafe sbyte* AllocateSByteBufferWithCapacity(std2.ByteAllocator* _Al, ulong* _Capacity)
    {
        *_Capacity = *_Capacity + 1;
        sbyte* _Pointer = (sbyte*)AllocateBytes(*_Capacity);
        *_Capacity = *_Capacity - 1;
        return _Pointer;
    }

    internal static unsafe sbyte** CopySBytePointer(sbyte** _Location, sbyte** _Val)
    {
        *(sbyte**)_Location = *(sbyte**)_Val;
        return _Location;
    }

    internal static unsafe sbyte** ReturnSBytePointerHandle(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the pointer read from _Val into _Obj.
    /// </summary>
    internal static unsafe void AssignSBytePointer(sbyte** _Obj, sbyte** _Val)
    {
        *(sbyte**)_Obj = *(sbyte**)_Val;
    }

    internal static unsafe void NoOpFakeProxyPointer(std2._Fake_proxy_ptr_impl* _This)
    {
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and ignores the size and tag, so no memory is
    /// allocated.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong ___unnamed000, void* _Where, bg.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe std2.ByteAllocator* ReturnByteAllocator(std2.ByteAllocator* _This)
    {
        return _This;
    }

    internal static unsafe std2.ByteAllocator* ReturnByteAllocatorAlt(std2.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.ByteAllocator* ReturnByteAllocatorBeta(std2.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpContainerBase(std2._Container_base0* _This, std2._Fake_allocator* ___1)
    {
    }

    internal static unsafe std2.ByteBuffer* ReturnByteBuffer(std2.ByteBuffer* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpContainerBaseSwap(std2._Container_base0* _This, std2._Container_base0* ___1)
    {
    }

    internal static unsafe void NoOpByteStorageSwap(std2.ByteStorageAlt* _This, std2.ByteStorageAlt* _Right)
    {
    }

    internal static unsafe sbyte** CopySBytePointerAlt(sbyte** _Location, sbyte** _Val)
    {
        *(sbyte**)_Location = *(sbyte**)_Val;
        return _Location;
    }

    /// <summary>
    /// Placement variant taking only a size, which is ignored; the result is always _Where.
    /// </summary>
    internal static unsafe void* PlacementNewSized(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe sbyte** ReturnSBytePointerHandleAlt(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte** ReturnSBytePointerHandleBeta(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignSBytePointerAlt(sbyte** _Obj, sbyte** _Val)
    {
        *(sbyte**)_Obj = *(sbyte**)_Val;
    }

    internal static unsafe void NoOpByteBuffer(std2.ByteBuffer* _This)
    {
    }

    internal static unsafe void NoOpByteBufferTag(std2.ByteBuffer.ByteBufferTag* _This)
    {
    }

    internal static unsafe void NoOpByteBufferAlt(std2.ByteBuffer* _This)
    {
    }

    internal static unsafe void NoOpByteStorage(std2.ByteStorage* _This)
    {
    }

    internal static unsafe void NoOpContainerBaseAlt(std2._Container_base0* _This)
    {
    }

    internal static unsafe std2.ByteAllocator* CastToByteAllocatorBeta(std2.ByteStorage* _This)
    {
        return (std2.ByteAllocator*)_This;
    }

    internal static unsafe std2.ByteAllocator* CastToByteAllocatorGamma(std2.ByteStorageAlt* _This)
    {
        return (std2.ByteAllocator*)_This;
    }

    /// <summary>
    /// Frees _Count bytes, matching AllocateSByteBuffer's one-byte stride.
    /// </summary>
    internal static unsafe void DeallocateByteBuffer(std2.ByteAllocator* _Al, sbyte* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count);
    }

    /// <summary>
    /// Frees capacity + 1 bytes, matching the +1 that AllocateSByteBufferWithCapacity allocates.
    /// </summary>
    internal static unsafe void DeallocateByteBufferWithCapacity(std2.ByteAllocator* _Al, sbyte* _Old_ptr, ulong _Capacity)
    {
        DeallocateBytes((void*)_Old_ptr, _Capacity + 1);
    }

    internal static unsafe void NoOpSBytePointer(sbyte** _Obj)
    {
    }

    internal static unsafe void NoOpByteBufferTagAlt(std2.ByteBuffer.ByteBufferTag* _This)
    {
    }

    /// <summary>
    /// Marshalled as a single byte. The result is always false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReturnFalse()
    {
        return false;
    }

    internal static unsafe void CopySByteValue(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe void CopySByteValueAlt(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe sbyte* ReturnSBytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void NoOpException(stdext.exception* _This)
    {
    }

    /// <summary>
    /// Equality test forwarded to EqualByteStorages.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareByteStorages(std2.ByteStorageAlt* _Left, std2.ByteStorageAlt* _Right)
    {
        return EqualByteStorages(_Left, _Right);
    }

    /// <summary>
    /// Forwards destruction to DestroyTraitsAdapterCore.
    /// </summary>
    internal static unsafe void DestroyTraitsAdapter(std2.TraitsAdapter* _This)
    {
        DestroyTraitsAdapterCore(_This);
    }

    internal static unsafe void DestroyTraitsAdapterAlt(std2.TraitsAdapterAlt* _This)
    {
        DestroyTraitsAdapterAltCore(_This);
    }

    internal static unsafe void DestroyPairBase(std2.GenericBuffer* _This)
    {
        DestroyGenericBuffer(_This);
    }

    /// <summary>
    /// Loads the CgsValue pointer stored at the cursor slot.
    /// </summary>
    internal static unsafe std2.CgsValue* LoadItemCursor(std2.CgsValue** _It)
    {
        return *(std2.CgsValue**)_It;
    }

    /// <summary>
    /// Reinterprets the adapter pointer as an animation-input allocator without changing the
    /// address; the adapter is assumed to start with that allocator.
    /// </summary>
    internal static unsafe std2.AnimationInputAllocator* CastToCgg(std2.TraitsAdapter* _This)
    {
        return (std2.AnimationInputAllocator*)_This;
    }

    internal static unsafe std2.AnimationInputAllocator* CastToCggAlt(std2.TraitsAdapter* _This)
    {
        return (std2.AnimationInputAllocator*)_This;
    }

    internal static unsafe std2.BoneAllocator* CastToCgi(std2.TraitsAdapterAlt* _This)
    {
        return (std2.BoneAllocator*)_This;
    }

    internal static unsafe std2.BoneAllocator* CastToCgiAlt(std2.TraitsAdapterAlt* _This)
    {
        return (std2.BoneAllocator*)_This;
    }

    /// <summary>
    /// Initializes the shared ConstructBase part from _Ptr and _Args, then returns the same node
    /// pointer.
    /// </summary>
    internal static unsafe std2.ConstructedNode* ConstructNode(std2.ConstructedNode* _This, std2.ComponentValue* _Ptr, std2.ComponentArgs* _Args)
    {
        InitConstructBase((std2.ConstructBase*)_This, _Ptr, _Args);
        return _This;
    }

    internal static unsafe std2.ConstructedNodeAlt* ConstructNodeAlt(std2.ConstructedNodeAlt* _This, std2.ComponentValue* _Ptr, std2.ComponentArgs* _Args)
    {
        InitConstructBase((std2.ConstructBase*)_This, _Ptr, _Args);
        return _This;
    }

    internal static unsafe std2.CdmValue* ReturnValueHolder(std2.CdmValue* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.ConstructedNode* ReturnConstructedNode(std2.ConstructedNode* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.AllocatorBase* ReturnPoolAllocator(std2.AllocatorBase* _This, std2.AllocatorTag* ___1)
    {
        return _This;
    }

    /// <summary>
    /// Builds a pool entry in place via ConstructPoolEntryCore and discards that call's result,
    /// unlike ConstructPoolEntryAlt, which returns it.
    /// </summary>
    internal static unsafe void ConstructPoolEntry(std2.PoolEntry* _Obj, std2.AllocatorTag* _This, std2.AllocatorTag* _Right)
    {
        ConstructPoolEntryCore(_Obj, _This, _Right);
    }

    internal static unsafe Entities.EntityHandle* ReturnRegistryPoolItem(Entities.EntityHandle* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.PoolEntry* ReturnPoolEntry(std2.PoolEntry* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std2.ViewBase* ReturnViewBase(std2.ViewBase* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpItemCursorRange(std2.CgsValue** _First, std2.CgsValue** _Last)
    {
    }

    internal static unsafe OffalLib.AnimationInputs** ReturnAnimationInputsHandle(OffalLib.AnimationInputs** _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.SkeletonInputs.Bone** ReturnBoneHandle(OffalLib.SkeletonInputs.Bone** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.ViewRef* ReturnViewRef(Entities.ViewRef* _Val)
    {
        return _Val;
    }

    internal static unsafe OffalLib.AnimationComponent* ReturnAnimationComponent(OffalLib.AnimationComponent* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Takes the first pointer field of the tuple as the component key and looks it up in the pool
    /// view. The trailing tag parameter is not read.
    /// </summary>
    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromTuple(Entities.bp.__l2.ComponentPoolView* _Obj, std2.ComponentTuple* _Tpl, std2.AllocTagA ___2)
    {
        // The tuple's first 8 bytes hold the AnimationComponent pointer, the same field that
        // AssignComponentTuple writes.
        OffalLib.AnimationComponent* _Temp = *(OffalLib.AnimationComponent**)_Tpl;
        return GetFromComponentPool(_Obj, _Temp);
    }

    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromTupleAlt(Entities.bp.__l2.ComponentPoolView* _Obj, std2.ComponentTuple* _Tpl)
    {
        OffalLib.AnimationComponent* _Temp = *(OffalLib.AnimationComponent**)_Tpl;
        return GetFromComponentPool(_Obj, _Temp);
    }

    /// <summary>
    /// The tag parameters are ignored; the result comes only from GetFromComponentPoolAlt on the
    /// view.
    /// </summary>
    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromView(Entities.bo.__l2.ComponentPoolViewAlt* _Obj, std2.ComponentTag* ___1, std2.AllocTagB ___2)
    {
        return GetFromComponentPoolAlt(_Obj);
    }

    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromViewAlt(Entities.bo.__l2.ComponentPoolViewAlt* _Obj, std2.ComponentTag* ___1)
    {
        return GetFromComponentPoolAlt(_Obj);
    }

    internal static unsafe OffalLib.AnimationComponent* ReturnAnimationComponentAlt(OffalLib.AnimationComponent* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Destroys through DestroyAnimation with a zero flag; the allocator argument is ignored.
    /// </summary>
    internal static unsafe void DestroyAnimationComponent(std2.ComponentAllocator2* ___0, OffalLib.AnimationComponent* _Ptr)
    {
        DestroyAnimation(_Ptr, 0u);
    }

    internal static unsafe OffalLib.AnimationComponent* ReturnAnimationComponentBeta(OffalLib.AnimationComponent* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for a ComponentValue slot: returns the previous pointer after storing the new one.
    /// </summary>
    internal static unsafe std2.ComponentValue* ExchangeComponentValue(std2.ComponentValue** _Val, void** _New_val)
    {
        std2.ComponentValue* _Tmp = *(std2.ComponentValue**)_Val;
        *(void**)_Val = *(void**)_New_val;
        return _Tmp;
    }

    internal static unsafe void NoOpItemCursorRangeAlt(std2.CgsValue* _First, std2.CgsValue* _Last)
    {
    }

    internal static unsafe std2.ComponentArgs* ReturnComponentArgs(std2.ComponentArgs* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the component pointer through an nint store.
    /// </summary>
    internal static unsafe void AssignComponentValue(std2.ComponentValue** _Obj, std2.ComponentValue** _Val)
    {
        *(nint*)_Obj = (nint)(*(std2.ComponentValue**)_Val);
    }

    internal static unsafe void NoOpVector4Range(Mathematics.VectorBlock64* _First, Mathematics.VectorBlock64* _Last, std2.ComponentArrayHolder* _Al)
    {
    }

    /// <summary>
    /// Reads the buffer's first 8 bytes as the base address and adds 8 bytes per position. For
    /// example, base 4096 and position 3 give 4120. No bounds check is made against the buffer's
    /// size.
    /// </summary>
    internal static unsafe OffalLib.AnimationComponent** GetComponentSlot(std2.ComponentPointerBuffer* _This, ulong _Pos)
    {
        return (OffalLib.AnimationComponent**)(nuint)(*(ulong*)_This + _Pos * 8);
    }

    internal static unsafe OffalLib.AnimationComponent** GetComponentSlotAlt(std2.ComponentPointerBuffer* _This, ulong _Pos)
    {
        return (OffalLib.AnimationComponent**)(nuint)(*(ulong*)_This + _Pos * 8);
    }

    /// <summary>
    /// Forwards to ResizeComponentVectorCore, passing _Val through.
    /// </summary>
    internal static unsafe void ResizeComponentVector(std2.ComponentPointerBuffer* _This, ulong _Newsize, OffalLib.AnimationComponent** _Val)
    {
        ResizeComponentVectorCore(_This, _Newsize, _Val);
    }

    internal static unsafe void ClearComponentVector(std2.ComponentPointerBuffer* _This)
    {
        ClearComponentVectorCore(_This);
    }

    /// <summary>
    /// Allocates _Count components of 272 bytes each.
    /// </summary>
    internal static unsafe OffalLib.AnimationComponent* AllocateAnimationComponents(std2.ComponentAllocator2* _Al, ulong _Count)
    {
        // 67818912035696880 × 272 = 18446744073709551360, the largest multiple of 272 within a
        // ulong, so the product below cannot wrap for counts that pass this check.
        if (67818912035696880uL < _Count)
        {
            _Xlen();
        }

        return (OffalLib.AnimationComponent*)AllocateBytes(_Count * 272);
    }

    internal static unsafe std2.ChunkAllocator* CastToChunkAllocator(std2.ChunkBase* _This)
    {
        return (std2.ChunkAllocator*)_This;
    }

    /// <summary>
    /// Frees 8 bytes per item, matching the stride in AllocateItemChunks.
    /// </summary>
    internal static unsafe void DeallocateItemChunks(std2.ChunkAllocator* _Al, std2.CgsValue* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 8);
    }

    internal static unsafe std2.CdkIterator* CastToChunkHolder(std2.ChunkHolder* _This)
    {
        return (std2.CdkIterator*)_This;
    }

    internal static unsafe std2.BlockAllocator* CastToBlockAllocator(std2.BlockBase* _This)
    {
        return (std2.BlockAllocator*)_This;
    }

    internal static unsafe ulong HashByteStorage(std2.ByteStorageAlt* _Keyval)
    {
        return ComputeByteStorageHash(_Keyval);
    }

    internal static unsafe std2.AnimationInputAllocator* CastToCggFromSource(std2.AnimationInputsSource* _This)
    {
        return (std2.AnimationInputAllocator*)_This;
    }

    internal static unsafe std2.AnimationInputAllocator* CastToCggFromSourceAlt(std2.AnimationInputsSource* _This)
    {
        return (std2.AnimationInputAllocator*)_This;
    }

    /// <summary>
    /// Frees 64 bytes per AnimationInputs element; _Count must equal the allocated count.
    /// </summary>
    internal static unsafe void DeallocateAnimationInputs(std2.AnimationInputAllocator* _Al, OffalLib.AnimationInputs* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 64);
    }

    internal static unsafe std2.BoneAllocator* CastToCgiFromSource(std2.SkeletonBoneSource* _This)
    {
        return (std2.BoneAllocator*)_This;
    }

    internal static unsafe std2.BoneAllocator* CastToCgiFromSourceAlt(std2.SkeletonBoneSource* _This)
    {
        return (std2.BoneAllocator*)_This;
    }

    /// <summary>
    /// Frees 256 bytes per bone.
    /// </summary>
    internal static unsafe void DeallocateSkeletonBones(std2.BoneAllocator* _Al, OffalLib.SkeletonInputs.Bone* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 256);
    }

    internal static unsafe std2.ComponentArrayHolder* CastToGlmArrayAllocator(std2.GenericBuffer* _This)
    {
        return (std2.ComponentArrayHolder*)_This;
    }

    /// <summary>
    /// Frees 64 bytes per VectorBlock64 element.
    /// </summary>
    internal static unsafe void DeallocateVector4s(std2.ComponentArrayHolder* _Al, Mathematics.VectorBlock64* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 64);
    }

    /// <summary>
    /// Same ConstructBase initialization as ConstructNode, applied to a CgsValue.
    /// </summary>
    internal static unsafe std2.CgsValue* ConstructItem(std2.CgsValue* _This, std2.ComponentValue* _Ptr, std2.ComponentArgs* _Args)
    {
        InitConstructBase((std2.ConstructBase*)_This, _Ptr, _Args);
        return _This;
    }

    internal static unsafe std2.PoolEntry* ReturnPoolEntryAlt(std2.PoolEntry* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.PoolEntry* ConstructPoolEntryAlt(std2.PoolEntry* _Location, std2.AllocatorTag* _This, std2.AllocatorTag* _Right)
    {
        return ConstructPoolEntryCore(_Location, _This, _Right);
    }

    internal static unsafe std2.ComponentValue** ReturnComponentValueHandle(std2.ComponentValue** _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.AnimationInputs* ReturnAnimationInputs(OffalLib.AnimationInputs* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyAnimationInputs(std2.AnimationInputAllocator* ___0, OffalLib.AnimationInputs* _Ptr)
    {
        DestroyAnimationInputsCore(_Ptr);
    }

    internal static unsafe OffalLib.SkeletonInputs.Bone* ReturnSkeletonBone(OffalLib.SkeletonInputs.Bone* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroySkeletonBone(std2.BoneAllocator* ___0, OffalLib.SkeletonInputs.Bone* _Ptr)
    {
        DestroySkeletonBoneCore(_Ptr);
    }

    /// <summary>
    /// Stores the component pointer in the tuple's first field, the slot that GetComponentFromTuple
    /// and GetAnimationComponentFromTuple later read.
    /// </summary>
    internal static unsafe std2.ComponentTuple* AssignComponentTuple(std2.ComponentTuple* _This, OffalLib.AnimationComponent* _Arg1)
    {
        *(OffalLib.AnimationComponent**)_This = _Arg1;
        return _This;
    }

    internal static unsafe Entities.bp.__l2.ComponentPoolView* ReturnComponentPoolView(Entities.bp.__l2.ComponentPoolView* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.ComponentTuple* ReturnComponentTuple(std2.ComponentTuple* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the component pointer held in the tuple's first 8 bytes.
    /// </summary>
    internal static unsafe OffalLib.AnimationComponent* GetComponentFromTuple(std2.ComponentTuple* _Tuple)
    {
        return *(OffalLib.AnimationComponent**)_Tuple;
    }

    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromPool(Entities.bp.__l2.ComponentPoolView* _Obj, OffalLib.AnimationComponent* _Arg1)
    {
        return GetFromComponentPool(_Obj, _Arg1);
    }

    internal static unsafe Entities.bo.__l2.ComponentPoolViewAlt* ReturnComponentPoolViewAlt(Entities.bo.__l2.ComponentPoolViewAlt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.AnimationComponent* GetAnimationComponentFromPoolView(Entities.bo.__l2.ComponentPoolViewAlt* _Obj)
    {
        return GetFromComponentPoolAlt(_Obj);
    }

    /// <summary>
    /// Destroys the component in place with a zero flag and does not free its memory.
    /// </summary>
    internal static unsafe void DestroyAnimationComponentAlt(OffalLib.AnimationComponent* _Location)
    {
        DestroyAnimation(_Location, 0u);
    }

    internal static unsafe void NoOpComponentValueHandle(std2.ComponentValue** _Obj)
    {
    }

    internal static unsafe std2.ComponentValue** ReturnComponentValueHandleAlt(std2.ComponentValue** _Val)
    {
        return _Val;
    }

    internal static unsafe std2.ComponentValue** ReturnComponentValueHandleBeta(std2.ComponentValue** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer and returns the destination slot.
    /// </summary>
    internal static unsafe std2.ComponentValue** AssignComponentValueAlt(std2.ComponentValue** _Location, std2.ComponentValue** _Val)
    {
        *(std2.ComponentValue**)_Location = *(std2.ComponentValue**)_Val;
        return _Location;
    }

    internal static unsafe std2.CknIterator* ReturnFunctorValue(std2.CknIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.PoolEntry* ExchangePoolEntry(std2.PoolEntry** _Val, void** _New_val)
    {
        std2.PoolEntry* _Tmp = *(std2.PoolEntry**)_Val;
        *(void**)_Val = *(void**)_New_val;
        return _Tmp;
    }

    internal static unsafe std2.AllocatorBase* ReturnPoolAllocatorAlt(std2.AllocatorBase* _This, std2.EntryAllocator* ___1)
    {
        return _This;
    }

    /// <summary>
    /// Frees one pool entry using the fixed 200-byte entry size that AllocatePoolEntries also uses.
    /// </summary>
    internal static unsafe void DeallocatePoolEntry(std2.AllocatorBase* _Al, std2.PoolEntry* _Ptr)
    {
        DeallocateBytes((void*)_Ptr, 200uL);
    }

    internal static unsafe void DestroyRegistryPoolItem(std2.EntryAllocator* ___0, Entities.EntityHandle* _Ptr)
    {
        DestroyEntityHandle(_Ptr);
    }

    /// <summary>
    /// Byte size at 272 bytes per component, with the same bound as AllocateAnimationComponents.
    /// </summary>
    internal static ulong ScaleByComponentSize(ulong _Count)
    {
        if (67818912035696880uL < _Count)
        {
            _Xlen();
        }

        return _Count * 272;
    }

    internal static unsafe std2.ComponentAllocator2* ReturnComponentAllocator(std2.ComponentAllocator2* _This, std2.ComponentPointerAllocator* ___1)
    {
        return _This;
    }

    /// <summary>
    /// Initializes the ComponentArgs part at the start of the holder; the tag and _Val1 are not
    /// read.
    /// </summary>
    internal static unsafe std2.ChunkHolder* ConstructChunkHolder(std2.ChunkHolder* _This, std2._One_then_variadic_args_t ___1, std2.CknIterator* _Val1)
    {
        InitComponentArgs((std2.ComponentArgs*)_This);
        return _This;
    }

    internal static unsafe std2.EntryAllocator* CastToEntryAllocator(std2.EntryBase* _This)
    {
        return (std2.EntryAllocator*)_This;
    }

    /// <summary>
    /// Pool entries are 200 bytes: 92233720368547758 × 200 = 18446744073709551600, so counts up to
    /// the bound fit.
    /// </summary>
    internal static unsafe std2.PoolEntry* AllocatePoolEntries(std2.AllocatorBase* _This, ulong _Count)
    {
        if (92233720368547758uL < _Count)
        {
            _Xlen();
        }

        return (std2.PoolEntry*)AllocateBytes(_Count * 200);
    }

    internal static unsafe void DeallocatePoolEntries(std2.AllocatorBase* _Al, std2.PoolEntry* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 200);
    }

    /// <summary>
    /// Returns the key pointer; the buffer is not read.
    /// </summary>
    internal static unsafe std2.ComponentPointerAllocator* ReturnComponentSlot(std2.ComponentPointerBuffer* _This, std2.ComponentPointerAllocator* _Key)
    {
        return _Key;
    }

    /// <summary>
    /// Frees 272 bytes per component, so _Count must match the count passed to the allocation.
    /// </summary>
    internal static unsafe void DeallocateAnimationComponents(std2.ComponentAllocator2* _Al, OffalLib.AnimationComponent* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 272);
    }

    internal static unsafe OffalLib.AnimationComponent* AllocateAnimationComponentsAlt(std2.ComponentAllocator2* _This, ulong _Count)
    {
        if (67818912035696880uL < _Count)
        {
            _Xlen();
        }

        return (OffalLib.AnimationComponent*)AllocateBytes(_Count * 272);
    }

    /// <summary>
    /// 8-byte items: 2305843009213693951 × 8 = 18446744073709551608, the largest multiple of 8 in a
    /// ulong.
    /// </summary>
    internal static unsafe std2.CgsValue* AllocateItemChunks(std2.ChunkAllocator* _This, ulong _Count)
    {
        if (2305843009213693951uL < _Count)
        {
            _Xlen();
        }

        return (std2.CgsValue*)AllocateBytes(_Count * 8);
    }

    /// <summary>
    /// Same limit that AllocateComponentValues checks, so a count at this maximum passes that
    /// check.
    /// </summary>
    internal static unsafe ulong MaxSizeValueAllocator(std2.CdkIterator* ___0)
    {
        return 329406144173384850uL;
    }

    internal static unsafe void DeallocateComponentValues(std2.CdkIterator* _Al, std2.ComponentValue* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 56);
    }

    /// <summary>
    /// ComponentValue elements are 56 bytes. 329406144173384850 × 56 = 18446744073709551600, so the
    /// multiply cannot wrap after the check.
    /// </summary>
    internal static unsafe std2.ComponentValue* AllocateComponentValues(std2.CdkIterator* _This, ulong _Count)
    {
        if (329406144173384850uL < _Count)
        {
            _Xlen();
        }

        return (std2.ComponentValue*)AllocateBytes(_Count * 56);
    }

    internal static unsafe void DeallocateComponentValuesAlt(std2.CdkIterator* _Al, std2.ComponentValue* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count * 56);
    }

    /// <summary>
    /// Reinterprets the pool base pointer as an IteratorComparer; the address is unchanged.
    /// </summary>
    internal static unsafe std2.IteratorComparer* CastToPoolView(std2.PoolBase* _This)
    {
        return (std2.IteratorComparer*)_This;
    }
}
