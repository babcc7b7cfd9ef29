internal partial class Module1
{
    /// <summary>
    /// Returns allocator unchanged and ignores source, so the result is the address the caller
    /// passed in.
    /// </summary>
    internal static unsafe std2.jqb* ConstructNodeAllocator(std2.jqb* allocator, std2.AllocatorTag* source)
    {
        return allocator;
    }

    /// <summary>
    /// Initializes the pool node at _Obj by handing both tags to aecs. Unlike ConstructPoolNodeAt,
    /// it drops whatever aecs returns, so a caller that needs the node address must keep _Obj
    /// itself.
    /// </summary>
    internal static unsafe void ConstructPoolNode(std2.jqc* _Obj, std2.AllocatorTag* first, std2.AllocatorTag* second)
    {
        aecs(_Obj, first, second);
    }

    /// <summary>
    /// Returns its argument as-is. No bytes are copied, so after this "move" the source pointer
    /// still refers to the same storage.
    /// </summary>
    internal static unsafe Entities.jpk* MovePoolStorage(Entities.jpk* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Plain pointers need no unwrapping, so the node pointer comes back unchanged.
    /// </summary>
    internal static unsafe std2.jqc* UnfancyPoolNode(std2.jqc* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Pass-through that hands the argument on to the next call without change.
    /// </summary>
    internal static unsafe std2.jpu* ForwardPoolArg(std2.jpu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.jpw* MoveStorageHandle(Entities.jpw* _Val)
    {
        return _Val;
    }

    internal static unsafe OffalLib.RagdollComponent* ForwardRagdoll(OffalLib.RagdollComponent* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the first 8 bytes of the tuple as the ragdoll pointer it holds and forwards it with
    /// _Obj to ahwd. InitRagdollTuple and ConstructRagdollTuple write that same layout. The tag is
    /// never read, so the result matches ApplyEmplaceTuple.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* ApplyEmplaceTupleWithTag(Entities.cs.__l2.jqf* _Obj,
                                                                               std2.jqh* _Tpl, std2.AllocTagA tag)
    {
        // The tuple's only field is pointer-sized, so reading it as a long and casting back keeps
        // the full 64-bit address.
        long          value = *(long*)_Tpl;
        OffalLib.RagdollComponent* result = ahwd(_Obj, (OffalLib.RagdollComponent*)value);
        return result;
    }

    internal static unsafe OffalLib.RagdollComponent* ApplyEmplaceTuple(Entities.cs.__l2.jqf* _Obj,
                                                                        std2.jqh* _Tpl)
    {
        long                       value  = *(long*)_Tpl;
        OffalLib.RagdollComponent* result = ahwd(_Obj, (OffalLib.RagdollComponent*)value);
        return result;
    }

    /// <summary>
    /// Both _Tpl and tag are ignored because the tuple carries no arguments. The component comes
    /// only from ahwe(_Obj), as in ApplyDefaultEmplace and InvokeDefaultEmplace.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* ApplyDefaultEmplaceWithTag(Entities.cr.__l2.jqi* _Obj,
                                                                                 std2.ComponentTag* _Tpl, std2.AllocTagB tag)
    {
        OffalLib.RagdollComponent* result = ahwe(_Obj);
        return result;
    }

    internal static unsafe OffalLib.RagdollComponent* ApplyDefaultEmplace(Entities.cr.__l2.jqi* _Obj,
                                                                          std2.ComponentTag* _Tpl)
    {
        OffalLib.RagdollComponent* result = ahwe(_Obj);
        return result;
    }

    internal static unsafe OffalLib.RagdollComponent* MoveRagdoll(OffalLib.RagdollComponent* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The allocator is not read. Destruction goes through DestroyRagdoll with 0 as its flag
    /// argument, the same call DestroyRagdollAt makes.
    /// </summary>
    internal static unsafe void DestroyRagdollInAllocator(std2.jqe*                  allocator,
                                                          OffalLib.RagdollComponent* _Ptr)
    {
        DestroyRagdoll(_Ptr, 0u);
    }

    /// <summary>
    /// All four bucket range destroyers have empty bodies. Calling them on any range, empty or not,
    /// changes nothing.
    /// </summary>
    internal static unsafe void DestroyBucketRangeA(std2.cow* _First, std2.cow* _Last)
    {
    }

    internal static unsafe void DestroyBucketRangeB(std2.coz* _First, std2.coz* _Last)
    {
    }

    internal static unsafe void DestroyBucketRangeC(std2.cpc* _First, std2.cpc* _Last)
    {
    }

    internal static unsafe void DestroyBucketRangeD(std2.cpf* _First, std2.cpf* _Last)
    {
    }

    /// <summary>
    /// Reads the buffer start from the first 8 bytes of vector and adds _Pos * 8, the size of one
    /// pointer. For example, a start of 0x1000 and _Pos 3 give 0x1018. No bounds check is made, so
    /// _Pos must lie within the current element count.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent** RagdollPointerAt(std2.jqm* vector, ulong _Pos)
    {
        long                       result = (long)(_Pos * 8ul) + *(long*)vector;
        return (OffalLib.RagdollComponent**)result;
    }

    /// <summary>
    /// Uses the same arithmetic as RagdollPointerAt. Both return a pointer through which the slot
    /// can be written.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent** RagdollPointerAtConst(std2.jqm* vector, ulong _Pos)
    {
        long                       result = (long)(_Pos * 8ul) + *(long*)vector;
        return (OffalLib.RagdollComponent**)result;
    }

    /// <summary>
    /// Passes the vector, the target size and _Val straight to aedr, where all resizing work
    /// happens.
    /// </summary>
    internal static unsafe void ResizeRagdollPointers(std2.jqm* vector, ulong _Newsize,
                                                      OffalLib.RagdollComponent** _Val)
    {
        aedr(vector, _Newsize, _Val);
    }

    /// <summary>
    /// All cleanup behaviour lives in aeeo. This method only forwards the vector.
    /// </summary>
    internal static unsafe void TidyRagdollPointers(std2.jqm* vector)
    {
        aeeo(vector);
    }

    /// <summary>
    /// Requests _Count * 456 bytes from AllocateBytes, because 456 is the per-ragdoll byte size
    /// used throughout this file. For example, 3 ragdolls request 1368 bytes. The allocator
    /// argument is not read.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* AllocateRagdolls(std2.jqe* _Al, ulong _Count)
    {
        // 40453386126556034 is the largest count whose product with 456 still fits in a ulong.
        // Larger counts go to yuh before the multiplication is reached.
        if (_Count > 40453386126556034ul)
        {
            yuh();
        }
        OffalLib.RagdollComponent* result = (OffalLib.RagdollComponent*)AllocateBytes(_Count * 456ul);
        return result;
    }

    /// <summary>
    /// The bucket allocator occupies the start of its owner, so the cast returns the owner's own
    /// address. Variants B, C and D follow the same pattern.
    /// </summary>
    internal static unsafe std2.crn* GetBucketAllocatorA(std2.crm* owner)
    {
        return (std2.crn*)owner;
    }

    /// <summary>
    /// Releases _Count 8-byte bucket entries through yvs; for example, 16 buckets release 128
    /// bytes. _Count must equal the count passed to AllocateBucketsA so the byte sizes match.
    /// </summary>
    internal static unsafe void DeallocateBucketsA(std2.crn* allocator, std2.cow* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe std2.crr* GetBucketAllocatorB(std2.crq* owner)
    {
        return (std2.crr*)owner;
    }

    internal static unsafe void DeallocateBucketsB(std2.crr* allocator, std2.coz* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe std2.cru* GetBucketAllocatorC(std2.crt* owner)
    {
        return (std2.cru*)owner;
    }

    internal static unsafe void DeallocateBucketsC(std2.cru* allocator, std2.cpc* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe std2.crx* GetBucketAllocatorD(std2.crw* owner)
    {
        return (std2.crx*)owner;
    }

    internal static unsafe void DeallocateBucketsD(std2.crx* allocator, std2.cpf* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 8ul);
    }

    /// <summary>
    /// Reinterprets the iterator as the layout ahwf expects and initializes it in place from node
    /// and owner. It returns the same pointer so calls can be chained. Variants B to D repeat this
    /// with ahwg, ahwi and ahwk.
    /// </summary>
    internal static unsafe std2.cow* ConstructBucketIteratorA(std2.cow* iterator, std2.cox* node, std2.cum* owner)
    {
        ahwf((std2.cxr*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.coz* ConstructBucketIteratorB(std2.coz* iterator, std2.cpa* node, std2.cun* owner)
    {
        ahwg((std2.cxt*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.cpc* ConstructBucketIteratorC(std2.cpc* iterator, std2.cpd* node, std2.cuo* owner)
    {
        ahwi((std2.cxv*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.cpf* ConstructBucketIteratorD(std2.cpf* iterator, std2.cpg* node, std2.cup* owner)
    {
        ahwk((std2.cxx*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jqc* MovePoolNode(std2.jqc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Performs the same initialization as ConstructPoolNode, but returns aecs's result so the
    /// caller gets the constructed node.
    /// </summary>
    internal static unsafe std2.jqc* ConstructPoolNodeAt(std2.jqc* _Location, std2.AllocatorTag* first, std2.AllocatorTag* second)
    {
        return aecs(_Location, first, second);
    }

    /// <summary>
    /// Stores the component pointer as the tuple's single 8-byte field. GetTupleRagdoll and
    /// ApplyEmplaceTuple read that field back.
    /// </summary>
    internal static unsafe std2.jqh* InitRagdollTuple(std2.jqh* tuple, OffalLib.RagdollComponent* component)
    {
        *(long*)tuple = (long)component;
        return tuple;
    }

    internal static unsafe Entities.cs.__l2.jqf* ForwardEmplaceContext(Entities.cs.__l2.jqf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.jqh* ForwardRagdollTuple(std2.jqh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Loads the tuple's first 8 bytes as the ragdoll pointer that InitRagdollTuple stored.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* GetTupleRagdoll(std2.jqh* _Tuple)
    {
        long                       result = *(long*)_Tuple;
        return (OffalLib.RagdollComponent*)result;
    }

    /// <summary>
    /// The tuple-based emplace methods reduce to this same ahwd call once they have unpacked the
    /// pointer.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* InvokeEmplace(Entities.cs.__l2.jqf* _Obj,
                                                                    OffalLib.RagdollComponent* _Arg1)
    {
        OffalLib.RagdollComponent* result = ahwd(_Obj, _Arg1);
        return result;
    }

    internal static unsafe Entities.cr.__l2.jqi* ForwardDefaultEmplaceContext(Entities.cr.__l2.jqi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.RagdollComponent* InvokeDefaultEmplace(Entities.cr.__l2.jqi* _Obj)
    {
        OffalLib.RagdollComponent* result = ahwe(_Obj);
        return result;
    }

    /// <summary>
    /// Destroys in place with 0 as the flag argument. No allocator is involved.
    /// </summary>
    internal static unsafe void DestroyRagdollAt(OffalLib.RagdollComponent* _Location)
    {
        DestroyRagdoll(_Location, 0u);
    }

    /// <summary>
    /// The four DestroyNodePointer methods have empty bodies, so destroying a node pointer does no
    /// work.
    /// </summary>
    internal static unsafe void DestroyNodePointerA(std2.cox** _Obj)
    {
    }

    /// <summary>
    /// The four ForwardNodeAllocator methods return their argument untouched.
    /// </summary>
    internal static unsafe std2.cki* ForwardNodeAllocatorA(std2.cki* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyNodePointerB(std2.cpa** _Obj)
    {
    }

    internal static unsafe std2.ckj* ForwardNodeAllocatorB(std2.ckj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyNodePointerC(std2.cpd** _Obj)
    {
    }

    internal static unsafe std2.ckk* ForwardNodeAllocatorC(std2.ckk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyNodePointerD(std2.cpg** _Obj)
    {
    }

    internal static unsafe std2.ckl* ForwardNodeAllocatorD(std2.ckl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps in a new pool node pointer and returns the old one. The current value must be read
    /// before the write; reversing the two steps would return the new value. For example, if *_Val
    /// is P and *_New_val is Q, afterwards *_Val is Q and P is returned. *_New_val itself is left
    /// as it was.
    /// </summary>
    internal static unsafe std2.jqc* ExchangePoolNode(std2.jqc** _Val, void** _New_val)
    {
        long result = *(long*)_Val;
        *(long*)_Val = (long)(*(void**)_New_val);
        return (std2.jqc*)result;
    }

    internal static unsafe std2.jqb* ConvertNodeAllocator(std2.jqb* allocator, std2.jqp* source)
    {
        return allocator;
    }

    /// <summary>
    /// Frees exactly one 200-byte pool node. Arrays of nodes go through DeallocatePoolNodes, which
    /// scales the size by the count.
    /// </summary>
    internal static unsafe void DeallocatePoolNode(std2.jqb* _Al, std2.jqc* _Ptr)
    {
        yvs((void*)_Ptr, 200ul);
    }

    internal static unsafe void DestroyPoolStorage(std2.jqp* allocator, Entities.jpk* _Ptr)
    {
        aefv(_Ptr);
    }

    /// <summary>
    /// Returns the byte size AllocateRagdolls would request, under the same overflow bound. For
    /// example, 10 ragdolls give 4560 bytes.
    /// </summary>
    internal static ulong GetRagdollAllocationSize(ulong _Count)
    {
        if (_Count > 40453386126556034ul)
        {
            yuh();
        }
        return _Count * 456ul;
    }

    internal static unsafe std2.jqe* ConvertRagdollAllocator(std2.jqe* allocator, std2.jqr* source)
    {
        return allocator;
    }

    /// <summary>
    /// Dereferences the iterator slot to obtain the bucket pointer stored there. GetBucketB to
    /// GetBucketD do the same for their types.
    /// </summary>
    internal static unsafe std2.cow* GetBucketA(std2.cow** _It)
    {
        long          result = *(long*)_It;
        return (std2.cow*)result;
    }

    /// <summary>
    /// Initializes only the pair's first member, through ahwm on the pair's own address. The tag
    /// and _Val are not read, so the allocator part gets no setup.
    /// </summary>
    internal static unsafe std2.cwh* ConstructBucketPairA(std2.cwh* pair, std2._One_then_variadic_args_t tag,
                                                          std2.cki* _Val1)
    {
        ahwm((std2.cum*)pair);
        return pair;
    }

    internal static unsafe std2.coz* GetBucketB(std2.coz** _It)
    {
        long          result = *(long*)_It;
        return (std2.coz*)result;
    }

    internal static unsafe std2.cwi* ConstructBucketPairB(std2.cwi* pair, std2._One_then_variadic_args_t tag,
                                                          std2.ckj* _Val1)
    {
        ahwn((std2.cun*)pair);
        return pair;
    }

    internal static unsafe std2.cpc* GetBucketC(std2.cpc** _It)
    {
        long          result = *(long*)_It;
        return (std2.cpc*)result;
    }

    internal static unsafe std2.cwj* ConstructBucketPairC(std2.cwj* pair, std2._One_then_variadic_args_t tag,
                                                          std2.ckk* _Val1)
    {
        ahwo((std2.cuo*)pair);
        return pair;
    }

    internal static unsafe std2.cpf* GetBucketD(std2.cpf** _It)
    {
        long          result = *(long*)_It;
        return (std2.cpf*)result;
    }

    internal static unsafe std2.cwk* ConstructBucketPairD(std2.cwk* pair, std2._One_then_variadic_args_t tag,
                                                          std2.ckl* _Val1)
    {
        ahwp((std2.cup*)pair);
        return pair;
    }

    /// <summary>
    /// The pool allocator lives at offset 0 of its owner, so the cast yields the owner's address.
    /// </summary>
    internal static unsafe std2.jqp* GetPoolAllocator(std2.jqw* owner)
    {
        return (std2.jqp*)owner;
    }

    /// <summary>
    /// 92233720368547758 is the largest count whose product with 200 fits in a ulong. For example,
    /// 4 nodes request 800 bytes.
    /// </summary>
    internal static unsafe std2.jqc* AllocatePoolNodes(std2.jqb* allocator, ulong _Count)
    {
        if (_Count > 92233720368547758ul)
        {
            yuh();
        }
        std2.jqc* result = (std2.jqc*)AllocateBytes(_Count * 200ul);
        return result;
    }

    /// <summary>
    /// Releases _Count * 200 bytes and needs the same count that AllocatePoolNodes received.
    /// </summary>
    internal static unsafe void DeallocatePoolNodes(std2.jqb* allocator, std2.jqc* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 200ul);
    }

    /// <summary>
    /// Returns the allocator passed in; the vector is not consulted.
    /// </summary>
    internal static unsafe std2.jqr* SelectRagdollPointerAllocator(std2.jqm* vector, std2.jqr* allocator)
    {
        return allocator;
    }

    internal static unsafe void DeallocateRagdolls(std2.jqe* _Al, OffalLib.RagdollComponent* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 456ul);
    }

    /// <summary>
    /// Uses the same bound and the same 456-byte element size as AllocateRagdolls, so either method
    /// can pair with DeallocateRagdolls.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent* AllocateRagdollStorage(std2.jqe* allocator, ulong _Count)
    {
        if (_Count > 40453386126556034ul)
        {
            yuh();
        }
        OffalLib.RagdollComponent* result = (OffalLib.RagdollComponent*)AllocateBytes(_Count * 456ul);
        return result;
    }

    /// <summary>
    /// Bucket entries are 8 bytes. 2305843009213693951 is ulong.MaxValue / 8 rounded down, the
    /// largest count whose byte size fits.
    /// </summary>
    internal static unsafe std2.cow* AllocateBucketsA(std2.crn* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            yuh();
        }
        std2.cow* result = (std2.cow*)AllocateBytes(_Count * 8ul);
        return result;
    }

    /// <summary>
    /// The node allocator sits at the start of the pair, so the pair's address is returned as-is.
    /// </summary>
    internal static unsafe std2.coy* GetNodeAllocatorA(std2.cwh* pair)
    {
        return (std2.coy*)pair;
    }

    /// <summary>
    /// A-nodes are 24 bytes, matching AllocateNodesA. ReleaseNodesA computes the same size.
    /// </summary>
    internal static unsafe void DeallocateNodesA(std2.coy* _Al, std2.cox* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 24ul);
    }

    internal static unsafe std2.coz* AllocateBucketsB(std2.crr* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            yuh();
        }
        std2.coz* result = (std2.coz*)AllocateBytes(_Count * 8ul);
        return result;
    }

    internal static unsafe std2.cpb* GetNodeAllocatorB(std2.cwi* pair)
    {
        return (std2.cpb*)pair;
    }

    /// <summary>
    /// B-nodes are 72 bytes, matching AllocateNodesB and ReleaseNodesB.
    /// </summary>
    internal static unsafe void DeallocateNodesB(std2.cpb* _Al, std2.cpa* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 72ul);
    }

    internal static unsafe std2.cpc* AllocateBucketsC(std2.cru* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            yuh();
        }
        std2.cpc* result = (std2.cpc*)AllocateBytes(_Count * 8ul);
        return result;
    }

    internal static unsafe std2.cpe* GetNodeAllocatorC(std2.cwj* pair)
    {
        return (std2.cpe*)pair;
    }

    /// <summary>
    /// C-nodes are 56 bytes, matching AllocateNodesC and ReleaseNodesC.
    /// </summary>
    internal static unsafe void DeallocateNodesC(std2.cpe* _Al, std2.cpd* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 56ul);
    }

    internal static unsafe std2.cpf* AllocateBucketsD(std2.crx* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            yuh();
        }
        std2.cpf* result = (std2.cpf*)AllocateBytes(_Count * 8ul);
        return result;
    }

    internal static unsafe std2.cph* GetNodeAllocatorD(std2.cwk* pair)
    {
        return (std2.cph*)pair;
    }

    internal static unsafe void DeallocateNodesD(std2.cph* _Al, std2.cpg* _Ptr, ulong _Count)
    {
        // D-nodes are 80 bytes, matching AllocateNodesD and ReleaseNodesD.
        yvs((void*)_Ptr, _Count * 80ul);
    }

    /// <summary>
    /// Assignment copies nothing from other and returns the left operand, so chained assignment
    /// still yields that operand.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std2.jqr* AssignRagdollPointerAllocator(std2.jqr* allocator, std2.jqr* other)
    {
        return allocator;
    }

    internal static unsafe std2.coy* ConvertNodeAllocatorA(std2.coy* allocator, std2.cki* source)
    {
        return allocator;
    }

    internal static unsafe std2.cpb* ConvertNodeAllocatorB(std2.cpb* allocator, std2.ckj* source)
    {
        return allocator;
    }

    internal static unsafe std2.cpe* ConvertNodeAllocatorC(std2.cpe* allocator, std2.ckk* source)
    {
        return allocator;
    }

    internal static unsafe std2.cph* ConvertNodeAllocatorD(std2.cph* allocator, std2.ckl* source)
    {
        return allocator;
    }

    /// <summary>
    /// Nothing is stored: _Val is ignored and the owner comes back unchanged.
    /// </summary>
    internal static unsafe std2.jqw* ConstructPoolOwner(std2.jqw* owner, std2.AllocatorTag* _Val)
    {
        return owner;
    }

    internal static unsafe std2.jqh* ConstructRagdollTuple(std2.jqh* tuple, OffalLib.RagdollComponent* _This_arg)
    {
        *(long*)tuple = (long)_This_arg;
        return tuple;
    }

    internal static unsafe std2.czp* MoveSlotA(std2.czp* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A-slots get an empty destroyer. DestroySlotB and DestroySlotD instead call aeih and aeil.
    /// </summary>
    internal static unsafe void DestroySlotA(std2.coy* allocator, std2.czp* _Ptr)
    {
    }

    internal static unsafe std2.czq* MoveSlotB(std2.czq* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroySlotB(std2.cpb* allocator, std2.czq* _Ptr)
    {
        // All B-slot teardown is in aeih; the allocator is not used.
        aeih(_Ptr);
    }

    internal static unsafe std2.czr* MoveSlotC(std2.czr* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.czs* MoveSlotD(std2.czs* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroySlotD(std2.cph* allocator, std2.czs* _Ptr)
    {
        aeil(_Ptr);
    }

    internal static unsafe void DestroyPoolStorageAt(Entities.jpk* _Location)
    {
        aefv(_Location);
    }

    /// <summary>
    /// Reinterprets the list as the generic list handle layout and passes it to xbo.
    /// </summary>
    internal static unsafe void DestroyEntityList(Entities.jql* list)
    {
        xbo((std2.ListHandle*)list);
    }

    /// <summary>
    /// The body is empty, so the ragdolls these pointers refer to are not destroyed by this call.
    /// </summary>
    internal static unsafe void DestroyRagdollPointerRange(OffalLib.RagdollComponent** _First,
                                                           OffalLib.RagdollComponent** _Last, std2.jqr* _Al)
    {
    }

    internal static unsafe void DestroyBucketPointerRangeA(std2.cow** _First, std2.cow** _Last)
    {
    }

    internal static unsafe void DestroyBucketPointerRangeB(std2.coz** _First, std2.coz** _Last)
    {
    }

    internal static unsafe void DestroyBucketPointerRangeC(std2.cpc** _First, std2.cpc** _Last)
    {
    }

    internal static unsafe void DestroyBucketPointerRangeD(std2.cpf** _First, std2.cpf** _Last)
    {
    }

    /// <summary>
    /// Copies the 8-byte node pointer from source into _Obj. Source keeps its value, so both refer
    /// to the same node afterwards. Variants B to D do the same for their node types.
    /// </summary>
    internal static unsafe void ConstructNodePointerA(std2.cox** _Obj, std2.cox** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe void ConstructNodePointerB(std2.cpa** _Obj, std2.cpa** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe void ConstructNodePointerC(std2.cpd** _Obj, std2.cpd** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe void ConstructNodePointerD(std2.cpg** _Obj, std2.cpg** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    /// <summary>
    /// The four blob destroyers have empty bodies.
    /// </summary>
    internal static unsafe void DestroyBlob51(std2.SizedBlob16_51* blob)
    {
    }

    internal static unsafe void DestroyBlob49(std2.SizedBlob16_49* blob)
    {
    }

    internal static unsafe void DestroyBlob52(std2.SizedBlob16_52* blob)
    {
    }

    internal static unsafe void DestroyBlob48(std2.SizedBlob16_48* blob)
    {
    }

    /// <summary>
    /// Releases the same byte count as DeallocatePoolNodes, _Count * 200.
    /// </summary>
    internal static unsafe void ReleasePoolNodes(std2.jqb* _Al, std2.jqc* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 200ul);
    }

    /// <summary>
    /// The ragdoll pointer allocator is at offset 0 of the vector, so the vector's own address is
    /// returned.
    /// </summary>
    internal static unsafe std2.jqr* GetRagdollPointerAllocator(std2.jqm* vector)
    {
        return (std2.jqr*)vector;
    }

    internal static unsafe std2.jqr* GetRagdollPointerAllocatorConst(std2.jqm* vector)
    {
        return (std2.jqr*)vector;
    }

    /// <summary>
    /// Empty: no per-element work is done for the pointers between first and last.
    /// </summary>
    internal static unsafe void DestroyRagdollPointers(std2.jqm* vector, OffalLib.RagdollComponent** first,
                                                       OffalLib.RagdollComponent** last)
    {
    }

    /// <summary>
    /// Frees _Count pointer slots of 8 bytes each. The count must match the one given to
    /// AllocateRagdollPointers.
    /// </summary>
    internal static unsafe void DeallocateRagdollPointers(std2.jqr* allocator, OffalLib.RagdollComponent** _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe void ReleaseRagdolls(std2.jqe* allocator, OffalLib.RagdollComponent* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 456ul);
    }

    /// <summary>
    /// Copying a node allocator keeps no state; the target is returned as given.
    /// </summary>
    internal static unsafe std2.coy* CopyNodeAllocatorA(std2.coy* allocator, std2.coy* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// 768614336404564650 is the largest count whose 24-byte total fits in a ulong. For example, 5
    /// nodes request 120 bytes.
    /// </summary>
    internal static unsafe std2.cox* AllocateNodesA(std2.coy* allocator, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            yuh();
        }
        std2.cox* result = (std2.cox*)AllocateBytes(_Count * 24ul);
        return result;
    }

    internal static unsafe void ReleaseNodesA(std2.coy* allocator, std2.cox* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 24ul);
    }

    internal static unsafe std2.cpb* CopyNodeAllocatorB(std2.cpb* allocator, std2.cpb* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// The bound keeps count * 72 inside a ulong. For example, 2 nodes request 144 bytes.
    /// </summary>
    internal static unsafe std2.cpa* AllocateNodesB(std2.cpb* allocator, ulong _Count)
    {
        if (_Count > 256204778801521550ul)
        {
            yuh();
        }
        std2.cpa* result = (std2.cpa*)AllocateBytes(_Count * 72ul);
        return result;
    }

    internal static unsafe void ReleaseNodesB(std2.cpb* allocator, std2.cpa* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 72ul);
    }

    internal static unsafe std2.cpe* CopyNodeAllocatorC(std2.cpe* allocator, std2.cpe* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// The bound keeps count * 56 inside a ulong. For example, 3 nodes request 168 bytes.
    /// </summary>
    internal static unsafe std2.cpd* AllocateNodesC(std2.cpe* allocator, ulong _Count)
    {
        if (_Count > 329406144173384850ul)
        {
            yuh();
        }
        std2.cpd* result = (std2.cpd*)AllocateBytes(_Count * 56ul);
        return result;
    }

    internal static unsafe void ReleaseNodesC(std2.cpe* allocator, std2.cpd* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 56ul);
    }

    internal static unsafe std2.cph* CopyNodeAllocatorD(std2.cph* allocator, std2.cph* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// The bound keeps count * 80 inside a ulong. For example, 4 nodes request 320 bytes.
    /// </summary>
    internal static unsafe std2.cpg* AllocateNodesD(std2.cph* allocator, ulong _Count)
    {
        if (_Count > 230584300921369395ul)
        {
            yuh();
        }
        std2.cpg* result = (std2.cpg*)AllocateBytes(_Count * 80ul);
        return result;
    }

    internal static unsafe void ReleaseNodesD(std2.cph* allocator, std2.cpg* _Ptr, ulong _Count)
    {
        yvs((void*)_Ptr, _Count * 80ul);
    }

    internal static unsafe std2.AllocatorTag* CopyAllocatorTag(std2.AllocatorTag* allocator, std2.AllocatorTag* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Runs aefv on storage, then frees 184 bytes at that address only when bit 0 of flags is set.
    /// For example, flags 1 or 3 free the memory, while 0 or 2 do not. The same address is returned
    /// in both cases, so after a freeing call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeletingDestroyPoolStorage(Entities.jpk* storage, uint flags)
    {
        aefv(storage);
        // Teardown has to come first so that aefv never runs on memory already handed to @delete.
        if ((flags & 1u) != 0u)
        {
            @delete((void*)storage, 184ul);
        }
        return (void*)storage;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std2.coy* AssignNodeAllocatorA(std2.coy* allocator, std2.coy* other)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std2.cpb* AssignNodeAllocatorB(std2.cpb* allocator, std2.cpb* other)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std2.cpe* AssignNodeAllocatorC(std2.cpe* allocator, std2.cpe* other)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std2.cph* AssignNodeAllocatorD(std2.cph* allocator, std2.cph* other)
    {
        return allocator;
    }

    internal static unsafe std2.jqp* ConvertPoolAllocator(std2.jqp* allocator, std2.AllocatorTag* source)
    {
        return allocator;
    }

    /// <summary>
    /// Writes the same single-field layout as ConstructRagdollTuple. The exact-args tag only
    /// selects this overload and is not stored.
    /// </summary>
    internal static unsafe std2.jqh* ConstructRagdollTupleExact(std2.jqh* tuple, std2._Exact_args_t tag,
                                                                OffalLib.RagdollComponent* _This_arg)
    {
        *(long*)tuple = (long)_This_arg;
        return tuple;
    }

    internal static unsafe void DestroySlotAtA(std2.czp* _Location)
    {
    }

    /// <summary>
    /// Unlike AllocateRagdollPointers, this reads the count through a pointer. The value is loaded
    /// once and that same copy feeds both the bound check and the 8-bytes-per-slot size.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent** AllocateRagdollPointersFor(std2.jqr* _Al, ulong* _Count)
    {
        ulong count = (ulong)(*(long*)_Count);
        if (count > 2305843009213693951ul)
        {
            yuh();
        }
        OffalLib.RagdollComponent** result = (OffalLib.RagdollComponent**)AllocateBytes(count * 8ul);
        return result;
    }

    /// <summary>
    /// Reads the element pointer held in the iterator slot.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent** GetRagdollPointer(OffalLib.RagdollComponent*** _It)
    {
        long result = *(long*)_It;
        return (OffalLib.RagdollComponent**)result;
    }

    internal static unsafe OffalLib.RagdollComponent** UnfancyRagdollPointer(OffalLib.RagdollComponent** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Loads the pointer stored at _Val; the slot is not modified.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent**
        LoadRagdollPointer(OffalLib.RagdollComponent*** _Val)
    {
        long result = *(long*)_Val;
        return (OffalLib.RagdollComponent**)result;
    }

    internal static unsafe std2.cow* ForwardBucketA(std2.cow* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.coz* ForwardBucketB(std2.coz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpc* ForwardBucketC(std2.cpc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpf* ForwardBucketD(std2.cpf* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// These Move and Forward node pointer methods pass the address through unchanged.
    /// </summary>
    internal static unsafe std2.cox** MoveNodePointerA(std2.cox** _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cox** ForwardNodePointerA(std2.cox** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the node pointer into _Location and returns _Location, so the call works as placement
    /// construction. Variants B to D repeat this for their node types.
    /// </summary>
    internal static unsafe std2.cox** ConstructNodePointerAtA(std2.cox** _Location, std2.cox** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    /// <summary>
    /// The reference is returned unchanged; nothing from allocator is stored into it.
    /// </summary>
    internal static unsafe std2.cki* ConstructNodeAllocatorRefA(std2.cki* reference, std2.coy* allocator)
    {
        return reference;
    }

    internal static unsafe std2.cpa** MoveNodePointerB(std2.cpa** _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cpa** ForwardNodePointerB(std2.cpa** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpa** ConstructNodePointerAtB(std2.cpa** _Location, std2.cpa** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    internal static unsafe std2.ckj* ConstructNodeAllocatorRefB(std2.ckj* reference, std2.cpb* allocator)
    {
        return reference;
    }

    internal static unsafe std2.cpd** MoveNodePointerC(std2.cpd** _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cpd** ForwardNodePointerC(std2.cpd** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpd** ConstructNodePointerAtC(std2.cpd** _Location, std2.cpd** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    internal static unsafe std2.ckk* ConstructNodeAllocatorRefC(std2.ckk* reference, std2.cpe* allocator)
    {
        return reference;
    }

    internal static unsafe std2.cpg** MoveNodePointerD(std2.cpg** _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cpg** ForwardNodePointerD(std2.cpg** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpg** ConstructNodePointerAtD(std2.cpg** _Location, std2.cpg** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    internal static unsafe std2.ckl* ConstructNodeAllocatorRefD(std2.ckl* reference, std2.cph* allocator)
    {
        return reference;
    }

    /// <summary>
    /// Dereferences the slot to fetch the entity pointer. GetSentinelEntity performs the identical
    /// load on the sentinel slot.
    /// </summary>
    internal static unsafe Entities.entity* GetEntityPointer(Entities.entity** _It)
    {
        long result = *(long*)_It;
        return (Entities.entity*)result;
    }

    internal static unsafe Entities.entity* GetSentinelEntity(Entities.entity** _Se)
    {
        long result = *(long*)_Se;
        return (Entities.entity*)result;
    }

    internal static unsafe void ResetBlob81(std2.SizedBlob24_81* blob)
    {
    }

    /// <summary>
    /// The allocator sits at offset 0 of the owner, so both the const and non-const forms return
    /// the owner's address.
    /// </summary>
    internal static unsafe std2.jqr* GetRagdollPointerAllocatorFrom(std2.jqz* owner)
    {
        return (std2.jqr*)owner;
    }

    internal static unsafe std2.jqr* GetRagdollPointerAllocatorFromConst(std2.jqz* owner)
    {
        return (std2.jqr*)owner;
    }

    /// <summary>
    /// Fixed upper bound: the largest element count whose 8-byte total fits in a ulong. The vector
    /// is not read.
    /// </summary>
    internal static unsafe ulong GetRagdollPointerMaxSize(std2.jqm* vector)
    {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Reads the 8-byte handle from holder and calls xce only when it is nonzero, so a zero holder
    /// does nothing. The holder field is not cleared here, so a second call passes the same handle
    /// to xce again.
    /// </summary>
    internal static unsafe void ReleaseHandle(std2.jra* holder)
    {
        ulong handle = (ulong)(*(long*)holder);
        if (handle != 0ul)
        {
            xce(handle);
        }
    }

    internal static unsafe void ReserveCapacity(std2.TreeCursor* cursor, ulong _Newcapacity)
    {
        // xir is called when the requested capacity exceeds the value returned by xit. If xir
        // returns, aelq is still reached.
        if (_Newcapacity > xit(cursor))
        {
            xir();
        }
        aelq(cursor, _Newcapacity);
    }

    internal static unsafe std2.jqe* ConvertRagdollAllocatorFromTag(std2.jqe* allocator, std2.AllocatorTag* source)
    {
        return allocator;
    }

    /// <summary>
    /// Writes the ragdoll pointer into the blob's first 8 bytes and returns the blob.
    /// </summary>
    internal static unsafe std2.SizedBlob8_12* StoreRagdollPointer(std2.SizedBlob8_12*        holder,
                                                                   OffalLib.RagdollComponent* _Arg)
    {
        *(long*)holder = (long)_Arg;
        return holder;
    }

    internal static unsafe OffalLib.RagdollComponent** ForwardRagdollPointer(OffalLib.RagdollComponent** _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.RagdollComponent**
        MoveRagdollPointer(OffalLib.RagdollComponent** _Val)
    {
        return _Val;
    }

    internal static unsafe OffalLib.RagdollComponent** PassRagdollPointer(OffalLib.RagdollComponent** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one 8-byte ragdoll pointer from source into _Ptr; the allocator is unused.
    /// ConstructRagdollPointerMoved below does the same and leaves source unchanged.
    /// </summary>
    internal static unsafe void ConstructRagdollPointer(std2.jqr* allocator,
                                                        OffalLib.RagdollComponent** _Ptr, OffalLib.RagdollComponent** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    internal static unsafe std2.cow* MoveBucketA(std2.cow* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.coz* MoveBucketB(std2.coz* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cpc* MoveBucketC(std2.cpc* _Val)
    {
        return _Val;
    }

    internal static unsafe std2.cpf* MoveBucketD(std2.cpf* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// These value forwarders return the allocator pointer they receive.
    /// </summary>
    internal static unsafe std2.coy* ForwardNodeAllocatorValueA(std2.coy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpb* ForwardNodeAllocatorValueB(std2.cpb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cpe* ForwardNodeAllocatorValueC(std2.cpe* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.cph* ForwardNodeAllocatorValueD(std2.cph* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the same fixed bound as GetRagdollPointerMaxSize, which is also the limit
    /// AllocateRagdollPointers checks.
    /// </summary>
    internal static unsafe ulong GetRagdollPointerAllocatorMaxSize(std2.jqr* allocator)
    {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Pointer slots are 8 bytes each. For example, 6 slots request 48 bytes.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent** AllocateRagdollPointers(std2.jqr* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            yuh();
        }
        OffalLib.RagdollComponent** result = (OffalLib.RagdollComponent**)AllocateBytes(_Count * 8ul);
        return result;
    }

    internal static unsafe std2.coy* GetNodeAllocatorConstA(std2.cwh* pair)
    {
        return (std2.coy*)pair;
    }

    internal static unsafe std2.cpb* GetNodeAllocatorConstB(std2.cwi* pair)
    {
        return (std2.cpb*)pair;
    }

    internal static unsafe std2.cpe* GetNodeAllocatorConstC(std2.cwj* pair)
    {
        return (std2.cpe*)pair;
    }

    internal static unsafe std2.cph* GetNodeAllocatorConstD(std2.cwk* pair)
    {
        return (std2.cph*)pair;
    }

    /// <summary>
    /// All work for releasing the storage is done in aemu.
    /// </summary>
    internal static unsafe void ReleaseStorage(std2.def* storage)
    {
        aemu(storage);
    }

    /// <summary>
    /// Converting a node allocator to a bucket allocator carries no state: the target is returned
    /// and source is ignored. Variants B to D match.
    /// </summary>
    internal static unsafe std2.crn* ConvertBucketAllocatorA(std2.crn* allocator, std2.coy* source)
    {
        return allocator;
    }

    internal static unsafe std2.crr* ConvertBucketAllocatorB(std2.crr* allocator, std2.cpb* source)
    {
        return allocator;
    }

    internal static unsafe std2.cru* ConvertBucketAllocatorC(std2.cru* allocator, std2.cpe* source)
    {
        return allocator;
    }

    internal static unsafe std2.crx* ConvertBucketAllocatorD(std2.crx* allocator, std2.cph* source)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the address of the pointer slot as given.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent*** ForwardRagdollPointerRef(OffalLib.RagdollComponent*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe OffalLib.RagdollComponent** ForwardRagdollPointerValue(OffalLib.RagdollComponent** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructRagdollPointerMoved(std2.jqr* allocator,
                                                             OffalLib.RagdollComponent** _Ptr, OffalLib.RagdollComponent** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    /// <summary>
    /// Copies the pointer into _Location and returns that location, so the new slot can be used
    /// directly.
    /// </summary>
    internal static unsafe OffalLib.RagdollComponent**
        ConstructRagdollPointerAt(OffalLib.RagdollComponent** _Location,
                                  OffalLib.RagdollComponent** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    /// <summary>
    /// The four slot forwarders return their argument unchanged.
    /// </summary>
    internal static unsafe std2.czp* ForwardSlotA(std2.czp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.czq* ForwardSlotB(std2.czq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.czr* ForwardSlotC(std2.czr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.czs* ForwardSlotD(std2.czs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Entities.entity* ForwardEntity(Entities.entity* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies a single 4-byte int from source into _Ptr, so only that much of the entity is
    /// transferred. The allocator is not used.
    /// </summary>
    internal static unsafe void ConstructEntity(std2.AllocatorTag* allocator,
                                                Entities.entity* _Ptr, Entities.entity* source)
    {
        *(int*)_Ptr = *(int*)source;
    }

    /// <summary>
    /// Slot storage for D, C and B begins at offset 0 of the slot, so a cast gives its address.
    /// </summary>
    internal static unsafe std2.ByteStorageAlt* GetSlotStorageD(std2.czs* _Val)
    {
        return (std2.ByteStorageAlt*)_Val;
    }

    internal static unsafe std2.ByteStorageAlt* GetSlotStorageC(std2.czr* _Val)
    {
        return (std2.ByteStorageAlt*)_Val;
    }

    internal static unsafe std2.ByteStorageAlt* GetSlotStorageB(std2.czq* _Val)
    {
        return (std2.ByteStorageAlt*)_Val;
    }

    /// <summary>
    /// The entity sits at the start of an A-slot, so the slot address doubles as the entity
    /// address.
    /// </summary>
    internal static unsafe Entities.entity* GetSlotEntityA(std2.czp* _Val)
    {
        return (Entities.entity*)_Val;
    }

    /// <summary>
    /// List iterators reuse the bucket-iterator initializers (ahwf, ahwg, ahwi, ahwk) through the
    /// matching layout cast. The const versions below are identical.
    /// </summary>
    internal static unsafe std2.jrk* ConstructListIteratorA(std2.jrk* iterator, std2.cox* node, std2.cum* owner)
    {
        ahwf((std2.cxr*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jrn* ConstructListIteratorB(std2.jrn* iterator, std2.cpa* node, std2.cun* owner)
    {
        ahwg((std2.cxt*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jrq* ConstructListIteratorC(std2.jrq* iterator, std2.cpd* node, std2.cuo* owner)
    {
        ahwi((std2.cxv*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jrt* ConstructListIteratorD(std2.jrt* iterator, std2.cpg* node, std2.cup* owner)
    {
        ahwk((std2.cxx*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jsd* ConstructConstListIteratorA(std2.jsd* iterator, std2.cox* node, std2.cum* owner)
    {
        ahwf((std2.cxr*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jse* ConstructConstListIteratorB(std2.jse* iterator, std2.cpa* node, std2.cun* owner)
    {
        ahwg((std2.cxt*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jsf* ConstructConstListIteratorC(std2.jsf* iterator, std2.cpd* node, std2.cuo* owner)
    {
        ahwi((std2.cxv*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe std2.jsg* ConstructConstListIteratorD(std2.jsg* iterator, std2.cpg* node, std2.cup* owner)
    {
        ahwk((std2.cxx*)iterator, node, owner);
        return iterator;
    }

    internal static unsafe OffalLib.RagdollComponent**
        ConstructRagdollPointerAtMoved(OffalLib.RagdollComponent** _Location,
                                       OffalLib.RagdollComponent** source)
    {
        *(long*)_Location = *(long*)source;
        return _Location;
    }

    internal static unsafe std2.jrk* ForwardListIteratorA(std2.jrk* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies a B-slot by passing target and source to aeov. The D variant uses aeox.
    /// </summary>
    internal static unsafe void ConstructSlotB(std2.cpb* allocator, std2.czq* _Ptr, std2.czq* source)
    {
        aeov(_Ptr, source);
    }

    internal static unsafe std2.jrn* ForwardListIteratorB(std2.jrn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std2.jrq* ForwardListIteratorC(std2.jrq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructSlotD(std2.cph* allocator, std2.czs* _Ptr, std2.czs* source)
    {
        aeox(_Ptr, source);
    }

    internal static unsafe std2.jrt* ForwardListIteratorD(std2.jrt* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 4-byte entity value and returns the target location.
    /// </summary>
    internal static unsafe Entities.entity* ConstructEntityAt(Entities.entity* _Location, Entities.entity* source)
    {
        *(int*)_Location = *(int*)source;
        return _Location;
    }

    /// <summary>
    /// Uses the same read-then-write exchange as ExchangePoolNode, here for D-nodes. C, B and A
    /// below repeat it.
    /// </summary>
    internal static unsafe std2.cpg* ExchangeNodePointerD(std2.cpg** _Val, void** _New_val)
    {
        long result = *(long*)_Val;
        *(long*)_Val = (long)(*(void**)_New_val);
        return (std2.cpg*)result;
    }

    internal static unsafe std2.cpd* ExchangeNodePointerC(std2.cpd** _Val, void** _New_val)
    {
        long result = *(long*)_Val;
        *(long*)_Val = (long)(*(void**)_New_val);
        return (std2.cpd*)result;
    }

    internal static unsafe std2.cpa* ExchangeNodePointerB(std2.cpa** _Val, void** _New_val)
    {
        long result = *(long*)_Val;
        *(long*)_Val = (long)(*(void**)_New_val);
        return (std2.cpa*)result;
    }

    internal static unsafe std2.cox* ExchangeNodePointerA(std2.cox** _Val, void** _New_val)
    {
        long result = *(long*)_Val;
        *(long*)_Val = (long)(*(void**)_New_val);
        return (std2.cox*)result;
    }

    /// <summary>
    /// These three conversions from the ragdoll allocator return their target unchanged and leave
    /// source unused.
    /// </summary>
    internal static unsafe std2.AllocatorRef* ConvertToAllocatorRef(std2.AllocatorRef* allocator, std2.jqe* source)
    {
        return allocator;
    }

    internal static unsafe std2.AllocatorTag* ConvertToAllocatorTag(std2.AllocatorTag* allocator, std2.jqe* source)
    {
        return allocator;
    }

    internal static unsafe std2.jqr* ConvertToRagdollPointerAllocator(std2.jqr* allocator, std2.jqe* source)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the bucket owner pointer unchanged; ForwardBucketOwnerB does the same.
    /// </summary>
    internal static unsafe std2.cum* ForwardBucketOwnerA(std2.cum* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Performs the same plain 8-byte pointer copy as ConstructNodePointerA.
    /// </summary>
    internal static unsafe void CopyNodePointerA(std2.cox** _Obj, std2.cox** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe std2.cun* ForwardBucketOwnerB(std2.cun* _Val)
    {
        return _Val;
    }
}
