internal sealed partial class MethodInvoker {
	/// <summary>
	/// Resolves a type token to a System.Type under the cache lock; results are cached by token
	/// except for generic instantiations rebuilt from resolved arguments.
	/// </summary>
	private System.Type ResolveType(int token)
	{
		lock (MethodInvoker.resolvedTypes)
		{
			bool cacheable = true;
			object cached;
			System.Type type;
			if (cacheable && MethodInvoker.resolvedTypes.TryGetValue(token, out cached))
			{
				type = (System.Type)cached;
			}
			else
			{
				TypeToken typeToken = this.ReadTypeToken(token);
				if (typeToken.GetKind() == 0)
				{
					System.Type resolved = this.module.ResolveType(typeToken.GetValue());
					if (cacheable)
					{
						MethodInvoker.resolvedTypes.Add(token, resolved);
					}
					type = resolved;
				}
				else
				{
					TypeReference typeReference = (TypeReference)typeToken.GetReference();
					System.Type resolved;
					if (typeReference.IsGenericParameter())
					{
						// A generic parameter indexes the type arguments when GetTypeArgumentIndex() is not -1,
						// otherwise the method type arguments; both -1 is rejected.
						if (typeReference.GetTypeArgumentIndex() != -1)
						{
							resolved = this.typeArguments[typeReference.GetTypeArgumentIndex()];
						}
						else
						{
							if (typeReference.GetMethodArgumentIndex() == -1)
							{
								throw new System.Exception();
							}
							resolved = this.methodTypeArguments[typeReference.GetMethodArgumentIndex()];
						}
						resolved = TypeHelper.ApplyModifiers(resolved, TypeHelper.ParseModifiers(typeReference.GetText()));
						type = resolved;
					}
					else
					{
						string text = typeReference.GetText();
						resolved = System.Type.GetType(text);
						if (resolved == null)
						{
							// The reference text is split at the first comma into type name and
							// assembly name, so it needs a comma when Type.GetType fails.
							int comma = text.IndexOf(',');
							string typeName = text.Substring(0, comma);
							string assemblyName = text.Substring(comma + 1, text.Length - comma - 1).Trim();
							foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
							{
								string location = null;
								try
								{
									location = assembly.Location;
								}
								catch (System.NotSupportedException)
								{
								}
								// Only assemblies with no file location are matched here, by exact
								// ordinal full name; reading Location can throw
								// NotSupportedException, which counts as no location.
								if (string.IsNullOrEmpty(location) && assembly.FullName.Equals(assemblyName, System.StringComparison.Ordinal))
								{
									resolved = assembly.GetType(typeName);
									if (resolved != null)
									{
										break;
									}
								}
							}
							// Fallback for names the earlier lookups miss: the assembly is loaded
							// explicitly and its types are scanned by full name; any load or scan
							// failure leaves the type unresolved.
							if (resolved == null && typeName.StartsWith(StringTable2.aaia(462420161), System.StringComparison.Ordinal) && typeName.Contains(StringTable2.aaia(462420219)))
							{
								try
								{
									System.Reflection.Assembly loadedAssembly = System.Reflection.Assembly.Load(assemblyName);
									foreach (System.Type candidate in loadedAssembly.GetTypes())
									{
										if (candidate.FullName == typeName)
										{
											resolved = candidate;
											break;
										}
									}
								}
								catch
								{
								}
							}
						}
						if (typeReference.HasGenericArguments())
						{
							System.Type[] genericArguments = new System.Type[typeReference.GetGenericArguments().Length];
							for (int i = 0; i < typeReference.GetGenericArguments().Length; i++)
							{
								genericArguments[i] = this.ResolveType(typeReference.GetGenericArguments()[i].GetValue());
							}
							System.Type genericTypeDefinition = TypeHelper.StripModifiers(resolved).GetGenericTypeDefinition();
							ValueList<GenericArgument> modifiers = TypeHelper.GetModifiers(resolved);
							resolved = genericTypeDefinition.MakeGenericType(genericArguments);
							resolved = TypeHelper.ApplyModifiers(resolved, modifiers);
							// Instantiations built from resolved arguments are not cached, so each
							// lookup rebuilds the type from its current arguments.
							cacheable = false;
						}
						if (cacheable)
						{
							MethodInvoker.resolvedTypes.Add(token, resolved);
						}
						type = resolved;
					}
				}
			}
			return type;
		}
	}

	private void HandleLoadFirstArgument(StackItem item)
	{
		this.Push(this.argumentSlots[0].Clone());
	}

	private void HandleCastClass(StackItem item)
	{
		int typeToken = (item as TokenHolder).GetValue();
		System.Type expectedType = this.ResolveType(typeToken);
		StackItem value = this.Pop();
		// A failed check throws InvalidCastException instead of pushing null.
		if (!this.IsInstanceOrNull(value, expectedType))
		{
			throw new System.InvalidCastException();
		}
		this.Push(value);
	}

	private object Run(object[] arguments, System.Type[] typeArguments, System.Type[] methodTypeArguments, object[] extra)
	{
		// Null inputs become empty arrays so later indexing and length checks need no null tests.
		if (arguments == null)
		{
			arguments = Empties<object>.Array;
		}
		if (typeArguments == null)
		{
			typeArguments = System.Type.EmptyTypes;
		}
		if (methodTypeArguments == null)
		{
			methodTypeArguments = System.Type.EmptyTypes;
		}
		this.extra = extra;
		this.typeArguments = typeArguments;
		this.methodTypeArguments = methodTypeArguments;
		this.argumentSlots = this.CreateArgumentSlots(arguments);
		this.localSlots = this.CreateLocalSlots();
		object result;
		try
		{
			using (IlReader reader = new IlReader(this.body))
			{
				ExecutionContext context;
				context = (this.executionContext = new ExecutionContext(reader));
				try
				{
					this.returned = false;
					this.hfo = null;
					this.stack.Reset();
					this.Interpret();
				}
				finally
				{
					if (context != null)
					{
						context.Dispose();
					}
				}
			}
			// Return value is taken from the stack only when the method's return type differs from
			// voidType and the stack is non-empty; otherwise null.
			System.Type type = this.ResolveType(this.method.GetReturnType());
			if (type != MethodInvoker.voidType && this.stack.Count > 0)
			{
				result = DynamicInvoker.CreateItem(null, type).CopyFrom(this.Pop()).BoxedValue;
			}
			else
			{
				result = null;
			}
		}
		finally
		{
			// Runs even when execution throws, so by-ref parameters are copied back into the
			// caller's array, converted to the element type of the parameter's by-ref type.
			for (int i = 0; i < this.method.GetParameters().Length; i++)
			{
				ParameterDescriptor parameter = this.method.GetParameters()[i];
				if (parameter.IsByRef())
				{
					ArgumentHolder holder = (ArgumentHolder)this.argumentSlots[i];
					System.Type parameterType = this.ResolveType(parameter.GetTypeToken());
					arguments[i] = DynamicInvoker.CreateItem(null, parameterType.GetElementType()).CopyFrom(holder.GetItem()).BoxedValue;
				}
			}
			// Per-call state is cleared so the next run starts without stale arguments.
			this.extra = null;
			this.argumentSlots = null;
			this.localSlots = null;
		}
		return result;
	}

	private ParameterDescriptor[] ReadParameters(System.IO.BinaryReader reader)
	{
		// The count is a signed 16-bit value, so a negative count makes the array allocation
		// throw.
		ParameterDescriptor[] parameters = new ParameterDescriptor[reader.ReadInt16()];
		for (int i = 0; i < parameters.Length; i++)
		{
			parameters[i] = this.ReadParameter(reader);
		}
		return parameters;
	}

	private void ReleaseLock(ref MethodInvoker.LockState state)
	{
		// The monitor is exited only if the state records that it was entered.
		if (state.lockTaken)
		{
			System.Threading.Monitor.Exit(MethodInvoker.streamLock);
		}
	}

	public object Execute(System.IO.Stream stream, string name, object[] arguments, System.Type[] typeArguments, System.Type[] methodTypeArguments, object[] extra)
	{
		this.methodStream = stream;
		this.ReadMethod(name, stream);
		return this.Run(arguments, typeArguments, methodTypeArguments, extra);
	}

	private void HandleFlaggedOpcode(StackItem item)
	{
		this.SetReturned(true);
	}
}
