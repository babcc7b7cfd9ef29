/*
 * Supplies the low-level helpers behind several native-style containers of component pointers.
 * Typed allocation routines bound the element count and then call AllocateBytes with count times
 * element size. Matching deallocation routines pass the pointer and the recomputed byte total to
 * yvs, and destroy routines optionally delete the object depending on a flag bit. Most other
 * members are identity casts, pointer reads and pointer stores, repeated in the same pattern for
 * light, mesh collider, model and tag components. A few managed helpers read an assembly's
 * exported types and pair each with its assembly so that concrete OffalBehaviour subclasses can be
 * picked out.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using OffalScriptAPI;

internal partial class Module1
{
    /// <summary>
    /// Frees a LightComponent block by giving yvs a byte size recomputed as count times 92, so 4
    /// components give 368 bytes; the count must match the one used when the block was obtained,
    /// because no size is stored with it. The allocator argument is not read.
    /// </summary>
    internal static unsafe void DeallocateComponents(std2.AllocatorBlock* self, OffalLib.LightComponent* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 92UL);

    /// <summary>
    /// Runs aboo on the handle first, and frees its 184 bytes only when bit 0 of flags is set. With
    /// flags 0 the object is torn down in place but its memory is kept. The pointer is returned
    /// either way, so after a freeing call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyAndFree(Entities.ComponentHandle* self, uint flags)
    {
      Module1.aboo(self);
      if ((flags & 1U) != 0U)
        Module1.delete((void*)self, 184UL);
      return (void*)self;
    }

    /// <summary>
    /// Returns self and ignores source, so converting between these allocator kinds carries no
    /// state.
    /// </summary>
    internal static unsafe std2.AllocatorRef2* ReturnAllocator(std2.AllocatorRef2* self, std2.AllocatorTag* source) => self;

    /// <summary>
    /// Writes the component's address into the first 8 bytes of the slot, so the slot holds only a
    /// pointer and the component itself is not copied; the tag parameter only selects this
    /// overload.
    /// </summary>
    internal static unsafe std2.LightSlot* ConstructFromPointer(std2.LightSlot* self, std2._Exact_args_t tag, OffalLib.LightComponent* _This_arg)
    {
      *(long*)self = (long) _This_arg;
      return self;
    }

    /// <summary>
    /// Reads the requested count through the pointer and calls yuh when it exceeds
    /// 2305843009213693951, the largest count whose 8-bytes-per-element total fits in 64 bits
    /// (2305843009213693951 × 8 = 18446744073709551608). A count of 10 within range requests 80
    /// bytes from AllocateBytes for an array of pointers.
    /// </summary>
    internal static unsafe OffalLib.LightComponent** AllocateComponentArray(std2.LightSlotAllocator* _Al, ulong* _Count)
    {
      ulong num = *_Count;
      if (num > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.LightComponent**) Module1.AllocateBytes(num * 8UL);
    }

    /// <summary>
    /// Dereferences the iterator to get the current element position in the pointer array, without
    /// any bounds check.
    /// </summary>
    internal static unsafe OffalLib.LightComponent** ReadIteratorPointer(OffalLib.LightComponent*** _It) => *_It;

    internal static unsafe OffalLib.LightComponent** ReturnPointer(OffalLib.LightComponent** _Ptr) => _Ptr;

    internal static unsafe OffalLib.LightComponent** ReadPointerValue(OffalLib.LightComponent*** _Val) => *_Val;

    /// <summary>
    /// Has an empty body, so releasing this 24-byte blob has no side effect.
    /// </summary>
    internal static unsafe void NoOp(std2.SizedBlob24_68* self)
    {
    }

    /// <summary>
    /// Reinterprets the pointer as the allocator base type without adjusting the address;
    /// AsAllocatorBaseView below does the same.
    /// </summary>
    internal static unsafe std2.LightSlotAllocator* AsAllocatorBase(std2.gtq* self) => (std2.LightSlotAllocator*) self;

    internal static unsafe std2.LightSlotAllocator* AsAllocatorBaseView(std2.gtq* self) => (std2.LightSlotAllocator*) self;

    /// <summary>
    /// Reports the element-count ceiling as a constant, the same bound that the pointer allocators
    /// check before multiplying by 8.
    /// </summary>
    internal static unsafe ulong MaxAllocationSize92(std2.LightSlots* self) => 2305843009213693951UL;

    internal static unsafe std2.AllocatorBlock* abpx(std2.AllocatorBlock* self, std2.AllocatorTag* source) => self;

    /// <summary>
    /// Stores the component address in the first 8 bytes of the blob and returns the blob, so that
    /// calls can be chained.
    /// </summary>
    internal static unsafe std2.SizedBlob8_03* StorePointer(std2.SizedBlob8_03* self, OffalLib.LightComponent* _Arg)
    {
      *(long*)self = (long) _Arg;
      return self;
    }

    internal static unsafe OffalLib.LightComponent** abpz(OffalLib.LightComponent** _Arg) => _Arg;

    internal static unsafe OffalLib.LightComponent** abqc(OffalLib.LightComponent** _Val) => _Val;

    internal static unsafe OffalLib.LightComponent** abqd(OffalLib.LightComponent** _Arg) => _Arg;

    /// <summary>
    /// Copies the pointer held at value into _Ptr. The allocator is not consulted, so constructing
    /// a pointer element is a plain 8-byte copy.
    /// </summary>
    internal static unsafe void CopyPointerValue(std2.LightSlotAllocator* allocator, OffalLib.LightComponent** _Ptr, OffalLib.LightComponent** value) => *_Ptr = *value;

    internal static unsafe ulong abqg(std2.LightSlotAllocator* allocator) => 2305843009213693951UL;

    /// <summary>
    /// Applies the same bound and byte computation as AllocateComponentArray, but takes the count
    /// by value. For example, 3 slots need 24 bytes.
    /// </summary>
    internal static unsafe OffalLib.LightComponent** AllocatePointerArray(std2.LightSlotAllocator* self, ulong _Count)
    {
      if (_Count > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.LightComponent**) Module1.AllocateBytes(_Count * 8UL);
    }

    internal static unsafe OffalLib.LightComponent*** abqk(OffalLib.LightComponent*** _Arg) => _Arg;

    internal static unsafe OffalLib.LightComponent** abqm(OffalLib.LightComponent** _Arg) => _Arg;

    internal static unsafe void abqn(std2.LightSlotAllocator* allocator, OffalLib.LightComponent** _Ptr, OffalLib.LightComponent** value) => *_Ptr = *value;

    /// <summary>
    /// Copies the pointer from value into _Location and returns _Location so that calls can be
    /// chained; AssignPointerReturn below behaves the same way.
    /// </summary>
    internal static unsafe OffalLib.LightComponent** AssignPointer(
      OffalLib.LightComponent** _Location,
      OffalLib.LightComponent** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe OffalLib.LightComponent** AssignPointerReturn(
      OffalLib.LightComponent** _Location,
      OffalLib.LightComponent** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe std2.AllocatorRef* abqr(std2.AllocatorRef* self, std2.AllocatorBlock* source) => self;

    internal static unsafe std2.AllocatorTag* abqs(std2.AllocatorTag* self, std2.AllocatorBlock* source) => self;

    internal static unsafe std2.LightSlotAllocator* abqt(std2.LightSlotAllocator* self, std2.AllocatorBlock* source) => self;

    internal static unsafe std2.LightSlotAllocator* abqw(std2.LightSlotAllocator* _Arg) => _Arg;

    /// <summary>
    /// Returns _Where untouched and ignores size, so no memory is obtained here and the caller must
    /// supply storage of at least size bytes. The overloads of this name differ only in the tag
    /// type that selects them.
    /// </summary>
    internal static unsafe void* PlacementNew(
      ulong size,
      void* _Where,
      bj.__clr_placement_new_t tag)
    {
      return _Where;
    }

    /// <summary>
    /// Reads the InputManager address stored in the first 8 bytes of the wrapper; a zero stored
    /// there comes back as a null pointer.
    /// </summary>
    internal static unsafe OffalLib.InputManager* ReadInputManager(std2.guv* self) => *(OffalLib.InputManager**) self;

    internal static unsafe OffalLib.InputManager* ReadInputManagerRef(std2.guz* self) => *(OffalLib.InputManager**) self;

    internal static unsafe void* PlacementNew(ulong size, void* _Where, j.__clr_placement_new_t tag) => _Where;

    /// <summary>
    /// Returns only the types that are publicly visible outside the assembly, as a sequence that
    /// the pairing and filtering helpers below can consume.
    /// </summary>
    internal static IEnumerable<Type> GetExportedTypes(Assembly assembly) => (IEnumerable<Type>) assembly.GetExportedTypes();

    /// <summary>
    /// Bundles an assembly with one of its types, so that later filtering and lookup keep track of
    /// which assembly each type came from.
    /// </summary>
    internal static OffalScriptAPI.aw.Pair CreatePair(Assembly assembly, Type type) => new OffalScriptAPI.aw.Pair()
    {
      assembly = assembly,
      type = type
    };

    /// <summary>
    /// Accepts a type only if it derives, directly or indirectly, from OffalBehaviour and is not
    /// abstract. IsSubclassOf is false for OffalBehaviour itself, so the base class never matches.
    /// The result is marshalled as a single byte for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBehaviourType(OffalScriptAPI.aw.Pair pair) => pair.type.IsSubclassOf(typeof (OffalBehaviour)) && !pair.type.IsAbstract;

    internal static Type GetPairType(OffalScriptAPI.aw.Pair pair) => pair.type;

    internal static unsafe void* PlacementNew(
      ulong size,
      void* _Where,
      aw.__clr_placement_new_t tag)
    {
      return _Where;
    }

    /// <summary>
    /// Computes the absolute value through double; widening and narrowing are exact for every
    /// float, so -2.5f gives 2.5f and NaN stays NaN.
    /// </summary>
    internal static float AbsFloat(float _Xx) => (float) Math.Abs((double) _Xx);

    /// <summary>
    /// Returns positive infinity, usable as a starting value that any finite distance or size
    /// compares below.
    /// </summary>
    internal static float PositiveInfinity() => float.PositiveInfinity;

    internal static unsafe void* PlacementNew(
      ulong size,
      void* _Where,
      m.__clr_placement_new_t tag)
    {
      return _Where;
    }

    /// <summary>
    /// Produces the same result as AbsFloat, also going through double.
    /// </summary>
    internal static float fabsf(float _X) => (float) Math.Abs((double) _X);

    internal static unsafe std2.hgy* abvq(std2.hgy* self, std2.AllocatorTag* source) => self;

    /// <summary>
    /// Forwards both tags to abws and discards its result, whereas MergeRange returns that result.
    /// </summary>
    internal static unsafe void ForwardToMerge(std2.hgz* _Obj, std2.AllocatorTag* first, std2.AllocatorTag* second) => Module1.abws(_Obj, first, second);

    internal static unsafe Entities.EntityHandle2* abvs(Entities.EntityHandle2* _Val) => _Val;

    internal static unsafe std2.hgz* abvt(std2.hgz* _Ptr) => _Ptr;

    internal static unsafe std2.hgr* abvv(std2.hgr* _Arg) => _Arg;

    internal static unsafe Entities.hgt* abvw(Entities.hgt* _Val) => _Val;

    internal static unsafe OffalLib.MeshCollider* abvx(OffalLib.MeshCollider* _Arg) => _Arg;

    /// <summary>
    /// Reads the MeshCollider address from the first 8 bytes of the tuple and hands it to ahrq
    /// together with the binder view, returning what ahrq returns. The tag only picks this
    /// overload; abvz below does the same without it.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* BindMeshColliderTuple(
      Entities.cc.__l2.MeshBinderView* _Obj,
      std2.hhe* _Tpl,
      std2.AllocTagA tag)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahrq(_Obj, (OffalLib.MeshCollider*) _Arg);
    }

    internal static unsafe OffalLib.MeshCollider* abvz(
      Entities.cc.__l2.MeshBinderView* _Obj,
      std2.hhe* _Tpl)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahrq(_Obj, (OffalLib.MeshCollider*) _Arg);
    }

    /// <summary>
    /// Ignores the tuple entirely and returns whatever ahrr produces for _Obj; abwb is the same
    /// without the tag.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* abwa(
      Entities.cb.__l2.hhf* _Obj,
      std2.ComponentTag* _Tpl,
      std2.AllocTagB tag)
    {
      return Module1.ahrr(_Obj);
    }

    internal static unsafe OffalLib.MeshCollider* abwb(Entities.cb.__l2.hhf* _Obj, std2.ComponentTag* _Tpl) => Module1.ahrr(_Obj);

    internal static unsafe OffalLib.MeshCollider* abwc(OffalLib.MeshCollider* _Val) => _Val;

    /// <summary>
    /// Passes flags 0 to DestroyMeshCollider for the given pointer; the allocator argument is not
    /// read.
    /// </summary>
    internal static unsafe void FreeMeshCollider(
      std2.hhb* allocator,
      OffalLib.MeshCollider* _Ptr)
    {
      Module1.DestroyMeshCollider(_Ptr, 0U);
    }

    /// <summary>
    /// Indexes an array of MeshCollider pointers whose base address sits in the first 8 bytes of
    /// self, so a base of 0x1000 with _Pos 3 gives 0x1018. No bounds check is made, and aoiz is
    /// identical.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider** ElementAtPointer(std2.hhj* self, ulong _Pos) => (OffalLib.MeshCollider**) ((long) (_Pos * 8UL) + *(long*)self);

    internal static unsafe OffalLib.MeshCollider** aoiz(std2.hhj* self, ulong _Pos) => (OffalLib.MeshCollider**) ((long) (_Pos * 8UL) + *(long*)self);

    /// <summary>
    /// Forwards the new size and fill value unchanged to abxj.
    /// </summary>
    internal static unsafe void Reallocate(std2.hhj* self, ulong _Newsize, OffalLib.MeshCollider** _Val) => Module1.abxj(self, _Newsize, _Val);

    internal static unsafe void ClearMeshColliders(std2.hhj* self) => Module1.abxp(self);

    /// <summary>
    /// Limits the count to 230584300921369395 so that count × 80 stays within 64 bits
    /// (230584300921369395 × 80 = 18446744073709551600), then allocates the product; 5 colliders
    /// need 400 bytes.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* AllocateMeshColliders(std2.hhb* _Al, ulong _Count)
    {
      if (_Count > 230584300921369395UL)
        Module1.yuh();
      return (OffalLib.MeshCollider*) Module1.AllocateBytes(_Count * 80UL);
    }

    internal static unsafe std2.hgz* abwu(std2.hgz* _Val) => _Val;

    /// <summary>
    /// Returns the result of abws, unlike ForwardToMerge, which discards it.
    /// </summary>
    internal static unsafe std2.hgz* MergeRange(std2.hgz* _Location, std2.AllocatorTag* first, std2.AllocatorTag* second) => Module1.abws(_Location, first, second);

    internal static unsafe std2.hhe* StoreMeshCollider(std2.hhe* self, OffalLib.MeshCollider* value)
    {
      *(long*)self = (long) value;
      return self;
    }

    internal static unsafe Entities.cc.__l2.MeshBinderView* abwx(Entities.cc.__l2.MeshBinderView* _Arg) => _Arg;

    internal static unsafe std2.hhe* abwy(std2.hhe* _Arg) => _Arg;

    /// <summary>
    /// Reads the MeshCollider address back out of the first 8 bytes of the tuple, mirroring
    /// StoreMeshCollider.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* ReadMeshCollider(std2.hhe* _Tuple) => (OffalLib.MeshCollider*) *(long*)_Tuple;

    /// <summary>
    /// Passes the collider straight to ahrq without first unpacking it from a tuple.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* abxa(
      Entities.cc.__l2.MeshBinderView* _Obj,
      OffalLib.MeshCollider* _Arg1)
    {
      return Module1.ahrq(_Obj, _Arg1);
    }

    internal static unsafe Entities.cb.__l2.hhf* abxb(Entities.cb.__l2.hhf* _Arg) => _Arg;

    internal static unsafe OffalLib.MeshCollider* abxc(Entities.cb.__l2.hhf* _Obj) => Module1.ahrr(_Obj);

    /// <summary>
    /// Calls DestroyMeshCollider with flags 0 on the collider at _Location, in the same way as
    /// FreeMeshCollider but without an allocator argument.
    /// </summary>
    internal static unsafe void FreeMeshColliderAt(OffalLib.MeshCollider* _Location) => Module1.DestroyMeshCollider(_Location, 0U);

    /// <summary>
    /// Stores the new pointer and returns the previous one: with *_Val = A and *_New_val = B,
    /// afterwards *_Val is B and A is returned. The read and the write are two separate steps.
    /// </summary>
    internal static unsafe std2.hgz* ExchangeValue(std2.hgz** _Val, void** _New_val)
    {
      long num = *(long*)_Val;
      *(long*)_Val = *(long*)_New_val;
      return (std2.hgz*) num;
    }

    internal static unsafe std2.hgy* abxf(std2.hgy* self, std2.hhm* source) => self;

    /// <summary>
    /// Frees exactly one 200-byte entry; unlike abxo, it takes no count.
    /// </summary>
    internal static unsafe void DeallocateEntries(std2.hgy* _Al, std2.hgz* _Ptr) => Module1.yvs((void*)_Ptr, 200UL);

    internal static unsafe void abxh(std2.hhm* allocator, Entities.EntityHandle2* _Ptr) => Module1.abxy(_Ptr);

    internal static unsafe std2.hhb* abxl(std2.hhb* self, std2.hho* source) => self;

    internal static unsafe std2.hhm* abxm(std2.hht* self) => (std2.hhm*) self;

    /// <summary>
    /// Bounds the count at 92233720368547758 so that count × 200 fits in 64 bits (92233720368547758
    /// × 200 = 18446744073709551600), then allocates 200 bytes per entry; 3 entries need 600 bytes.
    /// </summary>
    internal static unsafe std2.hgz* AllocateEntries(std2.hgy* self, ulong _Count)
    {
      if (_Count > 92233720368547758UL)
        Module1.yuh();
      return (std2.hgz*) Module1.AllocateBytes(_Count * 200UL);
    }

    internal static unsafe void abxo(std2.hgy* self, std2.hgz* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 200UL);

    internal static unsafe std2.hho* abxq(std2.hhj* self, std2.hho* allocator) => allocator;

    /// <summary>
    /// Frees 80 bytes per collider, so 5 colliders free 400 bytes; the count must match the one
    /// used at allocation.
    /// </summary>
    internal static unsafe void DeallocateMeshColliders(std2.hhb* _Al, OffalLib.MeshCollider* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 80UL);

    /// <summary>
    /// Repeats the bound and byte computation of AllocateMeshColliders for the same 80-byte
    /// element.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider* AllocateMeshCollidersChecked(std2.hhb* self, ulong _Count)
    {
      if (_Count > 230584300921369395UL)
        Module1.yuh();
      return (OffalLib.MeshCollider*) Module1.AllocateBytes(_Count * 80UL);
    }

    [SpecialName]
    internal static unsafe std2.hho* abxt(std2.hho* self, std2.hho* source) => self;

    internal static unsafe std2.hht* abxu(std2.hht* self, std2.AllocatorTag* _Val) => self;

    internal static unsafe std2.hhe* ConstructMeshCollider(std2.hhe* self, OffalLib.MeshCollider* _This_arg)
    {
      *(long*)self = (long) _This_arg;
      return self;
    }

    internal static unsafe void abxx(Entities.EntityHandle2* _Location) => Module1.abxy(_Location);

    /// <summary>
    /// Reinterprets the handle as a ListHandle and passes it to xbo, which relies on both types
    /// sharing the same leading layout.
    /// </summary>
    internal static unsafe void ReleaseHandle(Entities.hhi* self) => Module1.xbo((std2.ListHandle*) self);

    /// <summary>
    /// Has an empty body: the elements are raw pointers, so destroying a range releases nothing and
    /// the colliders they point to are left as they are.
    /// </summary>
    internal static unsafe void DestroyRange(
      OffalLib.MeshCollider** _First,
      OffalLib.MeshCollider** _Last,
      std2.hho* _Al)
    {
    }

    internal static unsafe void abyf(std2.hgy* _Al, std2.hgz* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 200UL);

    internal static unsafe std2.hho* abyg(std2.hhj* self) => (std2.hho*) self;

    internal static unsafe std2.hho* aoja(std2.hhj* self) => (std2.hho*) self;

    /// <summary>
    /// Has an empty body like DestroyRange, so the pointers between first and last are left
    /// untouched.
    /// </summary>
    internal static unsafe void abyh(
      std2.hhj* self,
      OffalLib.MeshCollider** first,
      OffalLib.MeshCollider** last)
    {
    }

    /// <summary>
    /// Frees a pointer array at 8 bytes per slot, so 10 slots free 80 bytes.
    /// </summary>
    internal static unsafe void DeallocatePointers(std2.hho* self, OffalLib.MeshCollider** _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 8UL);

    internal static unsafe void abyj(std2.hhb* self, OffalLib.MeshCollider* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 80UL);

    /// <summary>
    /// Runs abxy on the entry, then frees its 184 bytes only when bit 0 of flags is set. It returns
    /// self either way, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyEntryAndFree(Entities.EntityHandle2* self, uint flags)
    {
      Module1.abxy(self);
      if ((flags & 1U) != 0U)
        Module1.delete((void*)self, 184UL);
      return (void*)self;
    }

    internal static unsafe std2.hhm* abyl(std2.hhm* self, std2.AllocatorTag* source) => self;

    internal static unsafe std2.hhe* abyn(std2.hhe* self, std2._Exact_args_t tag, OffalLib.MeshCollider* _This_arg)
    {
      *(long*)self = (long) _This_arg;
      return self;
    }

    /// <summary>
    /// Reads the count through the pointer, calls yuh when it is above 2305843009213693951, and
    /// otherwise allocates 8 bytes per MeshCollider pointer.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider** AllocatePointerArrayChecked(std2.hho* _Al, ulong* _Count)
    {
      ulong num = *_Count;
      if (num > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.MeshCollider**) Module1.AllocateBytes(num * 8UL);
    }

    internal static unsafe OffalLib.MeshCollider** abyp(OffalLib.MeshCollider*** _It) => *_It;

    internal static unsafe OffalLib.MeshCollider** abys(OffalLib.MeshCollider** _Ptr) => _Ptr;

    internal static unsafe OffalLib.MeshCollider** abyu(OffalLib.MeshCollider*** _Val) => *_Val;

    internal static unsafe void abyz(std2.SizedBlob24_70* self)
    {
    }

    internal static unsafe std2.hho* abzb(std2.hhw* self) => (std2.hho*) self;

    internal static unsafe std2.hho* aojb(std2.hhw* self) => (std2.hho*) self;

    internal static unsafe ulong abzg(std2.hhj* self) => 2305843009213693951UL;

    internal static unsafe std2.hhb* abzh(std2.hhb* self, std2.AllocatorTag* source) => self;

    internal static unsafe std2.SizedBlob8_04* abzi(std2.SizedBlob8_04* self, OffalLib.MeshCollider* _Arg)
    {
      *(long*)self = (long) _Arg;
      return self;
    }

    internal static unsafe OffalLib.MeshCollider** abzj(OffalLib.MeshCollider** _Arg) => _Arg;

    internal static unsafe OffalLib.MeshCollider** abzm(OffalLib.MeshCollider** _Val) => _Val;

    internal static unsafe OffalLib.MeshCollider** abzn(OffalLib.MeshCollider** _Arg) => _Arg;

    internal static unsafe void abzo(
      std2.hho* allocator,
      OffalLib.MeshCollider** _Ptr,
      OffalLib.MeshCollider** value)
    {
      *_Ptr = *value;
    }

    internal static unsafe ulong abzq(std2.hho* allocator) => 2305843009213693951UL;

    /// <summary>
    /// Uses the same bound as AllocatePointerArrayChecked, but takes the count by value; for
    /// example, 4 pointers need 32 bytes.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider** AllocateMeshPointers(std2.hho* self, ulong _Count)
    {
      if (_Count > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.MeshCollider**) Module1.AllocateBytes(_Count * 8UL);
    }

    internal static unsafe OffalLib.MeshCollider*** abzu(OffalLib.MeshCollider*** _Arg) => _Arg;

    internal static unsafe OffalLib.MeshCollider** abzw(OffalLib.MeshCollider** _Arg) => _Arg;

    internal static unsafe void abzx(
      std2.hho* allocator,
      OffalLib.MeshCollider** _Ptr,
      OffalLib.MeshCollider** value)
    {
      *_Ptr = *value;
    }

    /// <summary>
    /// Copies the pointer from value into _Location and returns _Location; acaa below does the
    /// same.
    /// </summary>
    internal static unsafe OffalLib.MeshCollider** abzy(
      OffalLib.MeshCollider** _Location,
      OffalLib.MeshCollider** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe OffalLib.MeshCollider** acaa(
      OffalLib.MeshCollider** _Location,
      OffalLib.MeshCollider** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe std2.AllocatorRef* acab(std2.AllocatorRef* self, std2.hhb* source) => self;

    internal static unsafe std2.AllocatorTag* acac(std2.AllocatorTag* self, std2.hhb* source) => self;

    internal static unsafe std2.hho* acad(std2.hho* self, std2.hhb* source) => self;

    internal static unsafe std2.hho* acag(std2.hho* _Arg) => _Arg;

    internal static unsafe void* PlacementNew(ulong size, void* _Where, u.__clr_placement_new_t tag) => _Where;

    internal static unsafe std2.ced* acco(std2.ced* self, std2.AllocatorTag* source) => self;

    internal static unsafe void accp(std2.cee* _Obj, std2.AllocatorTag* first, std2.AllocatorTag* second) => Module1.acdq(_Obj, first, second);

    internal static unsafe Entities.bfr* accq(Entities.bfr* _Val) => _Val;

    internal static unsafe std2.cee* accr(std2.cee* _Ptr) => _Ptr;

    internal static unsafe std2.bke* acct(std2.bke* _Arg) => _Arg;

    internal static unsafe Entities.bkp* accu(Entities.bkp* _Val) => _Val;

    internal static unsafe OffalLib.ModelComponent* accv(OffalLib.ModelComponent* _Arg) => _Arg;

    /// <summary>
    /// Reads the ModelComponent address from the first 8 bytes of the tuple and passes it to ahsc
    /// together with the binder view; accx is the same without the tag.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent* BindModelTuple(
      Entities.ce.__l2.ModelBinderView* _Obj,
      std2.cek* _Tpl,
      std2.AllocTagA tag)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahsc(_Obj, (OffalLib.ModelComponent*) _Arg);
    }

    internal static unsafe OffalLib.ModelComponent* accx(Entities.ce.__l2.ModelBinderView* _Obj, std2.cek* _Tpl)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahsc(_Obj, (OffalLib.ModelComponent*) _Arg);
    }

    /// <summary>
    /// Ignores the tuple and returns what ahsd produces for _Obj.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent* accy(
      Entities.cd.__l2.cel* _Obj,
      std2.ComponentTag* _Tpl,
      std2.AllocTagB tag)
    {
      return Module1.ahsd(_Obj);
    }

    internal static unsafe OffalLib.ModelComponent* accz(Entities.cd.__l2.cel* _Obj, std2.ComponentTag* _Tpl) => Module1.ahsd(_Obj);

    internal static unsafe OffalLib.ModelComponent* acda(OffalLib.ModelComponent* _Val) => _Val;

    /// <summary>
    /// Passes flags 0 to DestroyModel; the allocator argument is not read.
    /// </summary>
    internal static unsafe void FreeModelComponent(
      std2.ceh* allocator,
      OffalLib.ModelComponent* _Ptr)
    {
      Module1.DestroyModel(_Ptr, 0U);
    }

    /// <summary>
    /// Computes the slot address as the base pointer read from self plus _Pos × 8, so _Pos 2 on
    /// base 0x2000 gives 0x2010. No bounds check is made, and aojc is identical.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent** ElementAtModel(std2.cjo* self, ulong _Pos) => (OffalLib.ModelComponent**) ((long) (_Pos * 8UL) + *(long*)self);

    internal static unsafe OffalLib.ModelComponent** aojc(std2.cjo* self, ulong _Pos) => (OffalLib.ModelComponent**) ((long) (_Pos * 8UL) + *(long*)self);

    internal static unsafe void ReallocateModels(std2.cjo* self, ulong _Newsize, OffalLib.ModelComponent** _Val) => Module1.aceh(self, _Newsize, _Val);

    internal static unsafe void ClearModels(std2.cjo* self) => Module1.aceo(self);

    /// <summary>
    /// Bounds the count at 88686269585142075, since 88686269585142075 × 208 = 18446744073709551600
    /// is the largest multiple of 208 that fits in 64 bits; 2 models then need 416 bytes.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent* AllocateModels(std2.ceh* _Al, ulong _Count)
    {
      if (_Count > 88686269585142075UL)
        Module1.yuh();
      return (OffalLib.ModelComponent*) Module1.AllocateBytes(_Count * 208UL);
    }

    internal static unsafe std2.cee* acds(std2.cee* _Val) => _Val;

    /// <summary>
    /// Returns the result of acdq, whereas accp calls it and discards the result.
    /// </summary>
    internal static unsafe std2.cee* MergeModelRange(std2.cee* _Location, std2.AllocatorTag* first, std2.AllocatorTag* second) => Module1.acdq(_Location, first, second);

    internal static unsafe std2.cek* StoreModelComponent(std2.cek* self, OffalLib.ModelComponent* value)
    {
      *(long*)self = (long) value;
      return self;
    }

    internal static unsafe Entities.ce.__l2.ModelBinderView* acdv(Entities.ce.__l2.ModelBinderView* _Arg) => _Arg;

    internal static unsafe std2.cek* acdw(std2.cek* _Arg) => _Arg;

    internal static unsafe OffalLib.ModelComponent* ReadModelComponent(std2.cek* _Tuple) => (OffalLib.ModelComponent*) *(long*)_Tuple;

    internal static unsafe OffalLib.ModelComponent* acdy(
      Entities.ce.__l2.ModelBinderView* _Obj,
      OffalLib.ModelComponent* _Arg1)
    {
      return Module1.ahsc(_Obj, _Arg1);
    }

    internal static unsafe Entities.cd.__l2.cel* acdz(Entities.cd.__l2.cel* _Arg) => _Arg;

    internal static unsafe OffalLib.ModelComponent* acea(Entities.cd.__l2.cel* _Obj) => Module1.ahsd(_Obj);

    internal static unsafe void aceb(OffalLib.ModelComponent* _Location) => Module1.DestroyModel(_Location, 0U);

    /// <summary>
    /// Stores the new pointer and returns the previous one, in the same way as ExchangeValue but
    /// for cee entries.
    /// </summary>
    internal static unsafe std2.cee* acec(std2.cee** _Val, void** _New_val)
    {
      long num = *(long*)_Val;
      *(long*)_Val = *(long*)_New_val;
      return (std2.cee*) num;
    }

    internal static unsafe std2.ced* aced(std2.ced* self, std2.cns* source) => self;

    /// <summary>
    /// Frees exactly one 200-byte entry; acen and acfd take a count instead.
    /// </summary>
    internal static unsafe void DeallocateModelEntries(std2.ced* _Al, std2.cee* _Ptr) => Module1.yvs((void*)_Ptr, 200UL);

    internal static unsafe void acef(std2.cns* allocator, Entities.bfr* _Ptr) => Module1.acew(_Ptr);

    /// <summary>
    /// Returns only the byte size and allocates nothing, applying the same bound as AllocateModels,
    /// so a count of 3 gives 624.
    /// </summary>
    internal static ulong ModelBytesRequired(ulong _Count)
    {
      if (_Count > 88686269585142075UL)
        Module1.yuh();
      return _Count * 208UL;
    }

    internal static unsafe std2.ceh* acek(std2.ceh* self, std2.coa* source) => self;

    internal static unsafe std2.cns* acel(std2.cqz* self) => (std2.cns*) self;

    internal static unsafe std2.cee* AllocateModelEntries(std2.ced* self, ulong _Count)
    {
      if (_Count > 92233720368547758UL)
        Module1.yuh();
      return (std2.cee*) Module1.AllocateBytes(_Count * 200UL);
    }

    internal static unsafe void acen(std2.ced* self, std2.cee* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 200UL);

    /// <summary>
    /// Returns the allocator argument and ignores self.
    /// </summary>
    internal static unsafe std2.coa* acep(std2.cjo* self, std2.coa* allocator) => allocator;

    internal static unsafe void aceq(std2.ceh* _Al, OffalLib.ModelComponent* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 208UL);

    internal static unsafe OffalLib.ModelComponent* acer(std2.ceh* self, ulong _Count)
    {
      if (_Count > 88686269585142075UL)
        Module1.yuh();
      return (OffalLib.ModelComponent*) Module1.AllocateBytes(_Count * 208UL);
    }

    internal static unsafe std2.cqz* aces(std2.cqz* self, std2.AllocatorTag* _Val) => self;

    internal static unsafe std2.cek* aceu(std2.cek* self, OffalLib.ModelComponent* _This_arg)
    {
      *(long*)self = (long) _This_arg;
      return self;
    }

    internal static unsafe void acev(Entities.bfr* _Location) => Module1.acew(_Location);

    internal static unsafe void acex(Entities.cjn* self) => Module1.xbo((std2.ListHandle*) self);

    /// <summary>
    /// Has an empty body, because the range holds raw ModelComponent pointers and nothing is
    /// destroyed through them.
    /// </summary>
    internal static unsafe void DestroyModelRange(
      OffalLib.ModelComponent** _First,
      OffalLib.ModelComponent** _Last,
      std2.coa* _Al)
    {
    }

    internal static unsafe void acfd(std2.ced* _Al, std2.cee* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 200UL);

    internal static unsafe std2.coa* acfe(std2.cjo* self) => (std2.coa*) self;

    internal static unsafe std2.coa* aojd(std2.cjo* self) => (std2.coa*) self;

    internal static unsafe void acff(
      std2.cjo* self,
      OffalLib.ModelComponent** first,
      OffalLib.ModelComponent** last)
    {
    }

    internal static unsafe void acfg(std2.coa* self, OffalLib.ModelComponent** _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 8UL);

    internal static unsafe void acfh(std2.ceh* self, OffalLib.ModelComponent* _Ptr, ulong _Count) => Module1.yvs((void*)_Ptr, _Count * 208UL);

    /// <summary>
    /// Runs acew on the entry, then frees its 184 bytes only when bit 0 of flags is set, and
    /// returns self either way.
    /// </summary>
    internal static unsafe void* DestroyModelAndFree(Entities.bfr* self, uint flags)
    {
      Module1.acew(self);
      if ((flags & 1U) != 0U)
        Module1.delete((void*)self, 184UL);
      return (void*)self;
    }

    internal static unsafe std2.cns* acfj(std2.cns* self, std2.AllocatorTag* source) => self;

    internal static unsafe std2.cek* acfl(std2.cek* self, std2._Exact_args_t tag, OffalLib.ModelComponent* _This_arg)
    {
      *(long*)self = (long) _This_arg;
      return self;
    }

    /// <summary>
    /// Reads the count through the pointer, calls yuh when it is above 2305843009213693951, and
    /// otherwise allocates 8 bytes per ModelComponent pointer.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent** AllocateModelPointers(std2.coa* _Al, ulong* _Count)
    {
      ulong num = *_Count;
      if (num > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.ModelComponent**) Module1.AllocateBytes(num * 8UL);
    }

    internal static unsafe OffalLib.ModelComponent** acfn(OffalLib.ModelComponent*** _It) => *_It;

    internal static unsafe OffalLib.ModelComponent** acfq(OffalLib.ModelComponent** _Ptr) => _Ptr;

    internal static unsafe OffalLib.ModelComponent** acfs(OffalLib.ModelComponent*** _Val) => *_Val;

    internal static unsafe void acfx(std2.SizedBlob24_72* self)
    {
    }

    internal static unsafe std2.coa* acfz(std2.dam* self) => (std2.coa*) self;

    internal static unsafe std2.coa* aoje(std2.dam* self) => (std2.coa*) self;

    internal static unsafe ulong acge(std2.cjo* self) => 2305843009213693951UL;

    internal static unsafe std2.ceh* acgf(std2.ceh* self, std2.AllocatorTag* source) => self;

    internal static unsafe std2.SizedBlob8_05* acgg(std2.SizedBlob8_05* self, OffalLib.ModelComponent* _Arg)
    {
      *(long*)self = (long) _Arg;
      return self;
    }

    internal static unsafe OffalLib.ModelComponent** acgh(OffalLib.ModelComponent** _Arg) => _Arg;

    internal static unsafe OffalLib.ModelComponent** acgk(OffalLib.ModelComponent** _Val) => _Val;

    internal static unsafe OffalLib.ModelComponent** acgl(OffalLib.ModelComponent** _Arg) => _Arg;

    internal static unsafe void acgm(
      std2.coa* allocator,
      OffalLib.ModelComponent** _Ptr,
      OffalLib.ModelComponent** value)
    {
      *_Ptr = *value;
    }

    internal static unsafe ulong acgo(std2.coa* allocator) => 2305843009213693951UL;

    /// <summary>
    /// Uses the same bound and 8-byte slots as AllocateModelPointers, but takes the count by value.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent** AllocateModelPointerArray(std2.coa* self, ulong _Count)
    {
      if (_Count > 2305843009213693951UL)
        Module1.yuh();
      return (OffalLib.ModelComponent**) Module1.AllocateBytes(_Count * 8UL);
    }

    internal static unsafe OffalLib.ModelComponent*** acgs(OffalLib.ModelComponent*** _Arg) => _Arg;

    internal static unsafe OffalLib.ModelComponent** acgu(OffalLib.ModelComponent** _Arg) => _Arg;

    internal static unsafe void acgv(
      std2.coa* allocator,
      OffalLib.ModelComponent** _Ptr,
      OffalLib.ModelComponent** value)
    {
      *_Ptr = *value;
    }

    /// <summary>
    /// Copies the pointer from value into _Location and returns _Location; acgy below behaves
    /// identically.
    /// </summary>
    internal static unsafe OffalLib.ModelComponent** acgw(
      OffalLib.ModelComponent** _Location,
      OffalLib.ModelComponent** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe OffalLib.ModelComponent** acgy(
      OffalLib.ModelComponent** _Location,
      OffalLib.ModelComponent** value)
    {
      *_Location = *value;
      return _Location;
    }

    internal static unsafe std2.AllocatorRef* acgz(std2.AllocatorRef* self, std2.ceh* source) => self;

    internal static unsafe std2.AllocatorTag* acha(std2.AllocatorTag* self, std2.ceh* source) => self;

    internal static unsafe std2.coa* achb(std2.coa* self, std2.ceh* source) => self;

    internal static unsafe std2.coa* ache(std2.coa* _Arg) => _Arg;

    internal static unsafe void* PlacementNew(ulong size, void* _Where, bi.__clr_placement_new_t tag) => _Where;

    /// <summary>
    /// Reads the RenderSystem address held in the first 8 bytes of the wrapper; ReadRenderSystemRef
    /// does the same for its own wrapper type.
    /// </summary>
    internal static unsafe OffalLib.RenderSystem* ReadRenderSystem(std2.fpq* self) => *(OffalLib.RenderSystem**) self;

    internal static unsafe OffalLib.RenderSystem* ReadRenderSystemRef(std2.ftd* self) => *(OffalLib.RenderSystem**) self;

    internal static unsafe void* PlacementNew(
      ulong size,
      void* _Where,
      au.__clr_placement_new_t tag)
    {
      return _Where;
    }

    /// <summary>
    /// Returns early when both arguments are the same object, so ywa and yvm are never run on an
    /// object with itself as the source. Otherwise ywa runs on self before yvm copies from _Right,
    /// and that order must be kept.
    /// </summary>
    internal static unsafe std2.ByteStorageAlt* AssignIfDifferent(std2.ByteStorageAlt* self, std2.ByteStorageAlt* _Right)
    {
      if (self == _Right)
        return self;
      Module1.ywa(self);
      Module1.yvm(self, _Right);
      return self;
    }

    internal static unsafe std2.ByteStorageAlt* acll(std2.ByteStorageAlt* _Val) => _Val;

    /// <summary>
    /// Leaves both allocators untouched, since these byte allocators carry no state that needs to
    /// be handled here.
    /// </summary>
    internal static unsafe void NoOpPair(std2.ByteAllocator* _Left, std2.ByteAllocator* _Right)
    {
    }

    internal static unsafe std2.ComponentAllocator3* acls(std2.ComponentAllocator3* self, std2.AllocatorTag* source) => self;

    /// <summary>
    /// Forwards both tags to acmx and discards any result.
    /// </summary>
    internal static unsafe void ForwardToInsert(std2.ComponentIterator* _Obj, std2.AllocatorTag* first, std2.AllocatorTag* second) => Module1.acmx(_Obj, first, second);

    internal static unsafe Entities.EntityPool* aclu(Entities.EntityPool* _Val) => _Val;

    internal static unsafe std2.ComponentIterator* aclv(std2.ComponentIterator* _Ptr) => _Ptr;

    internal static unsafe std2.hxb* aclx(std2.hxb* _Arg) => _Arg;

    internal static unsafe Entities.hxd* acly(Entities.hxd* _Val) => _Val;

    internal static unsafe OffalLib.TagComponent* aclz(OffalLib.TagComponent* _Arg) => _Arg;

    /// <summary>
    /// Reads the first 8 bytes of the handle and passes them to ahsn as a plain long rather than as
    /// a component pointer, which differs from the mesh and model binders; acmb does the same
    /// without the tag.
    /// </summary>
    internal static unsafe OffalLib.TagComponent* BindTagTuple(
      Entities.cu.__l2.ComponentPoolView* _Obj,
      std2.ComponentHandle2* _Tpl,
      std2.AllocTagA tag)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahsn(_Obj, _Arg);
    }

    internal static unsafe OffalLib.TagComponent* acmb(
      Entities.cu.__l2.ComponentPoolView* _Obj,
      std2.ComponentHandle2* _Tpl)
    {
      long _Arg = *(long*)_Tpl;
      return Module1.ahsn(_Obj, _Arg);
    }

    /// <summary>
    /// Ignores the tuple and returns whatever ahso produces for the storage view.
    /// </summary>
    internal static unsafe OffalLib.TagComponent* BindTagObject(
      Entities.ct.__l2.ComponentStorageView* _Obj,
      std2.ComponentTag* _Tpl,
      std2.AllocTagB tag)
    {
      return Module1.ahso(_Obj);
    }
}
