using System.Runtime.InteropServices;

namespace ISOBJECTMODELLib
{
	/// <summary>
	/// Coclass interfaces: each carries the IID of its default interface and names its coclass, so
	/// a variable of this type holds the object whatever class implements it.
	/// </summary>
	[ComImport, Guid("AB96C8BE-6780-11D3-BD5F-00105A3185C3"), CoClass(typeof(ModelObjectClass))]
	public interface ModelObject : ISModelObject
	{
	}

	[ComImport, Guid("AB96C8C6-6780-11D3-BD5F-00105A3185C3"), CoClass(typeof(ObjectCollectionClass))]
	public interface ObjectCollection : ISObjectCollection
	{
	}

	[ComImport, Guid("AB96C8C4-6780-11D3-BD5F-00105A3185C3"), CoClass(typeof(ParamCollectionClass))]
	public interface ParamCollection : ISParamCollection
	{
	}

	[ComImport, Guid("AB96C8C0-6780-11D3-BD5F-00105A3185C3"), CoClass(typeof(ParameterClass))]
	public interface Parameter : ISParameter
	{
	}

	[ComImport, Guid("4A2FA547-6DB4-11D3-BD68-00105A3185C3"), CoClass(typeof(EventMediatorClass))]
	public interface EventMediator : IEventMediator, _IModelEvents_Event
	{
	}

	/// <summary>
	/// Event side of _IModelEvents; the provider hands each handler to the connection point through
	/// its add_ and remove_ methods.
	/// </summary>
	[ComEventInterface(typeof(_IModelEvents), typeof(_IModelEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IModelEvents_Event
	{
	}

	/// <summary>
	/// Help interface the model objects and parameters expose; no member of it is called here.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IHelpInfo
	{
	}
}
