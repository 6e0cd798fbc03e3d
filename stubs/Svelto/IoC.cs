// Stand-in for Svelto.IoC (the [Inject] attribute and the container): binds contracts to lazy singletons or given instances and fills [Inject] properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using Svelto.Context;

namespace Svelto.IoC
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectAttribute : Attribute
	{
	}

	public interface IBinder<T>
	{
		void AsSingle<TImpl>() where TImpl : T;
		void AsInstance(T instance);
	}

	public interface IContainer
	{
		IBinder<T> Bind<T>();
		void BindSelf<T>();
		T Build<T>();
		T Inject<T>(T instance);
	}

	/// <summary>
	/// A contract bound with AsSingle gets one instance per implementation type, created and
	/// injected on first request; one bound with AsInstance is injected on first request. An
	/// unbound concrete class with a parameterless constructor is built anew each time it is
	/// asked for. Every object is injected once.
	/// </summary>
	public class Container : IContainer
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		readonly IContextNotifer notifier;
		readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
		readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();
		readonly HashSet<object> injected = new HashSet<object>(ReferenceEqualityComparer.Instance);

		public Container(IContextNotifer notifier)
		{
			this.notifier = notifier;
		}

		public IBinder<T> Bind<T>()
		{
			return new Binder<T>(this);
		}

		public void BindSelf<T>()
		{
			bindings[typeof(T)] = new Binding { implementation = typeof(T) };
		}

		public T Build<T>()
		{
			if (bindings.ContainsKey(typeof(T)))
				return (T)Resolve(typeof(T));
			return (T)BuildNew(typeof(T));
		}

		public T Inject<T>(T instance)
		{
			InjectObject(instance);
			return instance;
		}

		object Resolve(Type contract)
		{
			Binding binding = bindings[contract];
			if (binding.instance != null)
			{
				InjectObject(binding.instance);
				return binding.instance;
			}
			object single;
			if (!singletons.TryGetValue(binding.implementation, out single))
			{
				single = Create(binding.implementation);
				// Registered before injection, so a cycle back to this type gets this instance.
				singletons[binding.implementation] = single;
				InjectObject(single);
			}
			return single;
		}

		object BuildNew(Type type)
		{
			object instance = Create(type);
			InjectObject(instance);
			return instance;
		}

		static object Create(Type type)
		{
			ConstructorInfo constructor = type.IsAbstract ? null : type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null);
			if (constructor == null)
				throw new InvalidOperationException("Svelto.IoC: cannot build " + type.FullName + ": it is not bound and has no parameterless constructor");
			return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		void InjectObject(object instance)
		{
			if (instance == null || !injected.Add(instance))
				return;
			for (Type type = instance.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (PropertyInfo property in type.GetProperties(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (!property.IsDefined(typeof(InjectAttribute), true))
						continue;
					MethodInfo setter = property.GetSetMethod(true);
					if (setter == null)
						throw new InvalidOperationException("Svelto.IoC: " + type.FullName + "." + property.Name + " has [Inject] but no setter");
					setter.Invoke(instance, BindingFlags.DoNotWrapExceptions, null, new object[] { ResolveProperty(property) }, null);
				}
			}
			IDependencyInjectable injectable = instance as IDependencyInjectable;
			if (injectable != null)
				injectable.OnDependenciesInjected();
			if (notifier == null)
				return;
			IWaitForFrameworkInitialization initialization = instance as IWaitForFrameworkInitialization;
			if (initialization != null)
				notifier.AddFrameworkInitializationListener(initialization);
			IWaitForFrameworkDestruction destruction = instance as IWaitForFrameworkDestruction;
			if (destruction != null)
				notifier.AddFrameworkDestructionListener(destruction);
		}

		object ResolveProperty(PropertyInfo property)
		{
			Type type = property.PropertyType;
			if (bindings.ContainsKey(type))
				return Resolve(type);
			if (type.IsClass && !type.IsAbstract && type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null) != null)
				return BuildNew(type);
			throw new InvalidOperationException("Svelto.IoC: nothing bound to " + type.FullName + ", needed by " + property.DeclaringType.FullName + "." + property.Name);
		}

		sealed class Binding
		{
			public Type implementation;
			public object instance;
		}

		sealed class Binder<T> : IBinder<T>
		{
			readonly Container container;

			public Binder(Container container)
			{
				this.container = container;
			}

			public void AsSingle<TImpl>() where TImpl : T
			{
				container.bindings[typeof(T)] = new Binding { implementation = typeof(TImpl) };
			}

			public void AsInstance(T instance)
			{
				if (instance == null)
					throw new ArgumentNullException("instance", "Svelto.IoC: null instance bound to " + typeof(T).FullName);
				container.bindings[typeof(T)] = new Binding { instance = instance };
			}
		}
	}
}
