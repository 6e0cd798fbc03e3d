internal sealed partial class MethodInvoker {
	/// <summary>
	/// Resolves a type token to a System.Type under the cache lock; results are cached by token
	/// except for generic instantiations rebuilt from resolved arguments.
	/// </summary>
	private System.Type ResolveType(int token)
	{
		lock (MethodInvoker.hfw)
		{
			bool cacheable = true;
			object cached;
			System.Type type;
			if (cacheable && MethodInvoker.hfw.TryGetValue(token, out cached))
			{
				type = (System.Type)cached;
			}
			else
			{
				TypeToken typeToken = this.hha(token);
				if (typeToken.vxp() == 0)
				{
					System.Type resolved = this.hfz.ResolveType(typeToken.vxr());
					if (cacheable)
					{
						MethodInvoker.hfw.Add(token, resolved);
					}
					type = resolved;
				}
				else
				{
					TypeReference typeReference = (TypeReference)typeToken.vxt();
					System.Type resolved;
					if (typeReference.sqw())
					{
						// A generic parameter indexes the type arguments when sre() is not -1,
						// otherwise the method type arguments; both -1 is rejected.
						if (typeReference.sre() != -1)
						{
							resolved = this.hfs[typeReference.sre()];
						}
						else
						{
							if (typeReference.src() == -1)
							{
								throw new System.Exception();
							}
							resolved = this.hfh[typeReference.src()];
						}
						resolved = TypeHelper.abna(resolved, TypeHelper.abmz(typeReference.squ()));
						type = resolved;
					}
					else
					{
						string text = typeReference.squ();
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
						if (typeReference.sqy())
						{
							System.Type[] genericArguments = new System.Type[typeReference.sra().Length];
							for (int i = 0; i < typeReference.sra().Length; i++)
							{
								genericArguments[i] = this.ResolveType(typeReference.sra()[i].vxr());
							}
							System.Type genericTypeDefinition = TypeHelper.abmw(resolved).GetGenericTypeDefinition();
							ValueList<GenericArgument> modifiers = TypeHelper.abmy(resolved);
							resolved = genericTypeDefinition.MakeGenericType(genericArguments);
							resolved = TypeHelper.abna(resolved, modifiers);
							// Instantiations built from resolved arguments are not cached, so each
							// lookup rebuilds the type from its current arguments.
							cacheable = false;
						}
						if (cacheable)
						{
							MethodInvoker.hfw.Add(token, resolved);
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
		this.hny(this.hgc[0].Clone());
	}

	private void HandleCastClass(StackItem item)
	{
		int typeToken = (item as TokenHolder).GetValue();
		System.Type expectedType = this.ResolveType(typeToken);
		StackItem value = this.hhv();
		// A failed check throws InvalidCastException instead of pushing null.
		if (!this.hjx(value, expectedType))
		{
			throw new System.InvalidCastException();
		}
		this.hny(value);
	}

	private object Run(object[] arguments, System.Type[] typeArguments, System.Type[] methodTypeArguments, object[] extra)
	{
		// Null inputs become empty arrays so later indexing and length checks need no null tests.
		if (arguments == null)
		{
			arguments = Empties<object>.ecu;
		}
		if (typeArguments == null)
		{
			typeArguments = System.Type.EmptyTypes;
		}
		if (methodTypeArguments == null)
		{
			methodTypeArguments = System.Type.EmptyTypes;
		}
		this.hew = extra;
		this.hfs = typeArguments;
		this.hfh = methodTypeArguments;
		this.hgc = this.hjv(arguments);
		this.hev = this.hng();
		object result;
		try
		{
			using (IlReader reader = new IlReader(this.hey))
			{
				ExecutionContext context;
				context = (this.hfu = new ExecutionContext(reader));
				try
				{
					this.hfj = false;
					this.hfo = null;
					this.hft.qid();
					this.hpz();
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
			System.Type type = this.ResolveType(this.hfq.gnn());
			if (type != MethodInvoker.voidType && this.hft.Count > 0)
			{
				result = DynamicInvoker.agvc(null, type).CopyFrom(this.hhv()).BoxedValue;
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
			for (int i = 0; i < this.hfq.gnh().Length; i++)
			{
				ParameterDescriptor parameter = this.hfq.gnh()[i];
				if (parameter.zpa())
				{
					ArgumentHolder holder = (ArgumentHolder)this.hgc[i];
					System.Type parameterType = this.ResolveType(parameter.zoy());
					arguments[i] = DynamicInvoker.agvc(null, parameterType.GetElementType()).CopyFrom(holder.nhj()).BoxedValue;
				}
			}
			// Per-call state is cleared so the next run starts without stale arguments.
			this.hew = null;
			this.hgc = null;
			this.hev = null;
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
			parameters[i] = this.hop(reader);
		}
		return parameters;
	}

	private void ReleaseLock(ref MethodInvoker.LockState state)
	{
		// The monitor is exited only if the state records that it was entered.
		if (state.hsp)
		{
			System.Threading.Monitor.Exit(MethodInvoker.hfd);
		}
	}

	public object Execute(System.IO.Stream stream, string name, object[] arguments, System.Type[] typeArguments, System.Type[] methodTypeArguments, object[] extra)
	{
		this.hfr = stream;
		this.hrz(name, stream);
		return this.Run(arguments, typeArguments, methodTypeArguments, extra);
	}

	private void HandleFlaggedOpcode(StackItem item)
	{
		this.hms(true);
	}
}
