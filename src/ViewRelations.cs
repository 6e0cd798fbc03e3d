using System;
using System.Collections.Generic;

/// <summary>
/// Which class makes each kind of view: subclasses relate a view type to the class that
/// implements it, and Create makes a new one.
/// </summary>
internal abstract class ViewRelations
{
	readonly Dictionary<Type, Func<object>> relations = new Dictionary<Type, Func<object>>();

	protected void AddRelation<TSource, TTarget>() where TTarget : TSource, new()
	{
		relations[typeof(TSource)] = () => new TTarget();
	}

	public TSource Create<TSource>()
	{
		return (TSource)relations[typeof(TSource)]();
	}
}
