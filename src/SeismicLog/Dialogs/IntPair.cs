/*
 * Holds two integers in public fields, set by the constructor once the runtime bootstrap has been
 * ensured.
 */
using SeismicLog.Runtime;
using System;
using System.ServiceModel;
namespace SeismicLog.Dialogs {
public class IntPair {
	public Int32 First;
	public Int32 Second;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public IntPair (Int32 first, Int32 second) {
		Bootstrap.EnsureInitialized();
		this.First = first;
		this.Second = second;
	}
}}
