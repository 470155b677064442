/*
 * Declares five COM interfaces, each extending _IOperation, through which managed code reads and
 * assigns the ProcessStream objects attached to an operation and reads its RealVariable and
 * RealFlexVariable parameters. None has an implementation here: ComImport makes the runtime
 * forward every property access or method call to the COM object behind the reference.
 * TypeIdentifier lets each interface be matched to an equivalent type by its Guid. Casting a COM
 * reference to one of these interfaces queries the object for that Guid, and the cast throws
 * InvalidCastException if the object does not support it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
		/// <summary>
		/// This interface allows you to access properties on the SRUCondenser.
		/// </summary>
		/// <seealso cref="T:Belnelia.HYSYS.SRUCondenser" />
		[Guid("A7E5525E-2CC0-4E0B-B7F2-97899FE3A43F"), TypeIdentifier]
	    [DefaultMember("name")]
		[ComImport]
		public interface SRUCondenser : _IOperation
		{
			/// <summary>
			/// No InterfaceType attribute is given, so the interface is dual and early-bound calls
			/// use vtable slots in declaration order. Moving, inserting or removing a member shifts
			/// the slot of every member after it. DispId 0 together with DefaultMember("name")
			/// makes name the default member, so a late-bound caller that asks for the object's
			/// value gets this string.
			/// </summary>
			[DispId(0)]
			string name
			{
				// BStr marshaling converts between the COM BSTR and a managed string in both
				// directions.
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				// The In direction means the new name is only passed to the COM object; nothing is
				// marshaled back to the caller.
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[param: MarshalAs(UnmanagedType.BStr), In]
				set;
			}
			/// <summary>
			/// The getter and setter share one DispId; a dispatch caller tells them apart by the
			/// invoke kind (property get versus property put), not by the id.
			/// </summary>
			[DispId(1611005953)]
			ProcessStream FeedStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005956)]
			ProcessStream VapourProductStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005959)]
			ProcessStream LiquidProductStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005962)]
			ProcessStream EnergyStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			/// <summary>
			/// Only a getter is declared, so callers cannot replace the RealVariable reference
			/// through this interface. Any change to the quantity has to go through the returned
			/// object.
			/// </summary>
			[DispId(1611005964)]
			RealVariable DeltaP
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005964)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005967)]
			RealVariable DeltaT
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005967)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005970)]
			RealVariable PercentEntrainment
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005973)]
			RealVariable MassEntrainment
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005973)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
        }

		/// <summary>
		/// This interface allows you to access properties on the SRUFiredReheater.
		/// </summary>
		/// <seealso cref="T:Belnelia.HYSYS.SRUFiredReheater" />
		[Guid("C3B55133-9FDB-4328-97E1-EF7C158C010C"), TypeIdentifier]
	    [DefaultMember("name")]
        [ComImport]
		public interface SRUFiredReheater : _IOperation
		{
			/// <summary>
			/// DispIds are scoped to each interface, so reusing 0 and the values from SRUCondenser
			/// causes no clash. The same value means nothing across interfaces; here DispId
			/// 1611005956 is ProductStream, whereas on SRUCondenser it is VapourProductStream.
			/// </summary>
			[DispId(0)]
			string name
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[param: MarshalAs(UnmanagedType.BStr), In]
				set;
			}
			[DispId(1611005953)]
			ProcessStream FeedStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005956)]
			ProcessStream ProductStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005959)]
			ProcessStream FuelStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			/// <summary>
			/// On this interface AirStream uses DispId 1611005962, which SRUCondenser gives to
			/// EnergyStream. Copying a member between these interfaces therefore needs the id
			/// checked against the target interface.
			/// </summary>
			[DispId(1611005962)]
			ProcessStream AirStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005964)]
			RealVariable DeltaP
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005964)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005967)]
			RealVariable BurnStoich
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005967)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			/// <summary>
			/// No MarshalAs is given, so the enum crosses as its underlying integer. The setter
			/// accepts any integer cast to sruBurnTypeEnum_enum, and C# does not reject undefined
			/// values before the call.
			/// </summary>
			[DispId(1611005970)]
			sruBurnTypeEnum_enum BurnType
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)]
				[param: In]
				set;
			}
        }

		/// <summary>
		/// This interface allows you to access properties on the SRUHydrogenationBed.
		/// </summary>
		/// <seealso cref="T:Belnelia.HYSYS.SRUHydrogenationBed" />
		[Guid("ED1BD33F-854A-441E-8931-712D9E59B5FF"), TypeIdentifier]
	    [DefaultMember("name")]
          [ComImport]
		public interface SRUHydrogenationBed : _IOperation
		{
			/// <summary>
			/// Same default-member arrangement as on the other interfaces; the name is read and
			/// written as a BSTR.
			/// </summary>
			[DispId(0)]
			string name
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[param: MarshalAs(UnmanagedType.BStr), In]
				set;
			}
			[DispId(1611005953)]
			ProcessStream FeedStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005956)]
			ProcessStream ProductStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			/// <summary>
			/// This interface's numbering differs from the others: DeltaP is at 1611005958 here but
			/// 1611005964 on SRUCondenser and SRUFiredReheater.
			/// </summary>
			[DispId(1611005958)]
			RealVariable DeltaP
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005958)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005961)]
			RealVariable SpaceVelocity
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005961)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005964)]
			RealVariable CatalystBedVolume
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005964)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			/// <summary>
			/// Returns a RealFlexVariable rather than a RealVariable; as with the other variable
			/// properties, no setter is declared.
			/// </summary>
			[DispId(1611005967)]
			RealFlexVariable BreakthroughCompositions
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005967)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			/// <summary>
			/// MarshalAs Struct marshals the value as a VARIANT, which arrives as an object typed
			/// dynamic. Member access on the result is therefore bound at run time, and type errors
			/// surface only when the code runs. The setter passes any managed value back as a
			/// VARIANT.
			/// </summary>
			[DispId(1611005968)]
			dynamic BreakthroughCompositionsValue
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005968)]
				[return: MarshalAs(UnmanagedType.Struct)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005968)]
				[param: MarshalAs(UnmanagedType.Struct), In]
				set;
			}
			/// <summary>
			/// Read-only VARIANT result, bound at run time like BreakthroughCompositionsValue; its
			/// concrete type is whatever the COM object places in the VARIANT.
			/// </summary>
			[DispId(1611005970)]
			dynamic BreakthroughComponentNames
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)]
				[return: MarshalAs(UnmanagedType.Struct)]
				get;
			}
        }

		/// <summary>
		/// This interface allows you to access properties on the SRUIncinerator.
		/// </summary>
		/// <seealso cref="T:Belnelia.HYSYS.SRUIncinerator" />
		[Guid("3AA64665-51E7-4A78-8282-656CA9CD5A50"), TypeIdentifier]
	    [DefaultMember("name")]
        [ComImport]
		public interface SRUIncinerator : _IOperation
		{
			[DispId(0)]
			string name
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[param: MarshalAs(UnmanagedType.BStr), In]
				set;
			}
			/// <summary>
			/// Stream connections follow the same get/set pattern as on the other interfaces, but
			/// the ids map to different roles: 1611005956 is AirStream here.
			/// </summary>
			[DispId(1611005953)]
			ProcessStream FeedStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005956)]
			ProcessStream AirStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005959)]
			ProcessStream FuelStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			[DispId(1611005962)]
			ProcessStream ProductStream
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005962)]
				[param: MarshalAs(UnmanagedType.Interface), In]
				set;
			}
			/// <summary>
			/// The two pressure drops are separate RealVariable objects, exposed read-only at the
			/// reference level like the other variables.
			/// </summary>
			[DispId(1611005964)]
			RealVariable IncineratorDeltaP
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005964)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005967)]
			RealVariable StackDeltaP
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005967)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005970)]
			RealVariable StackDeltaT
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005973)]
			RealVariable TargetExitO2Fraction
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005973)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005976)]
			RealVariable TargetIncineratorExitTemp
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005976)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			/// <summary>
			/// A bool in a COM interface method marshals by default as VARIANT_BOOL, so true and
			/// false cross as the COM values -1 and 0.
			/// </summary>
			[DispId(1611005993)]
			bool IncludeStack
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005993)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005993)]
				[param: In]
				set;
			}
			/// <summary>
			/// Same VARIANT_BOOL marshaling as IncludeStack; the setter only passes the flag in.
			/// </summary>
			[DispId(1611005995)]
			bool UseCorrelations
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005995)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005995)]
				[param: In]
				set;
			}
			/// <summary>
			/// The ids jump from 1611005976 to 1611005993, so the breakthrough members here do not
			/// share ids with the same-named members on SRUHydrogenationBed.
			/// </summary>
			[DispId(1611005997)]
			RealFlexVariable BreakthroughCompositions
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005997)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			[DispId(1611005998)]
			dynamic BreakthroughCompositionsValue
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005998)]
				[return: MarshalAs(UnmanagedType.Struct)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005998)]
				[param: MarshalAs(UnmanagedType.Struct), In]
				set;
			}
			/// <summary>
			/// Read-only VARIANT result typed dynamic; 1611006016 is the id this interface uses,
			/// not the one on SRUHydrogenationBed.
			/// </summary>
			[DispId(1611006016)]
			dynamic BreakthroughComponentNames
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611006016)]
				[return: MarshalAs(UnmanagedType.Struct)]
				get;
			}
        }

		/// <summary>
		/// This interface allows you to access properties on the SRUOp.
		/// </summary>
		/// <seealso cref="T:Belnelia.HYSYS.SRUOp" />
		[Guid("1502E5E1-1AC2-4682-B0E1-E8BB0536AB79"), TypeIdentifier]
	    [DefaultMember("name")]
        [ComImport]
		public interface SRUOp : _IOperation
		{
			[DispId(0)]
			string name
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
				[param: MarshalAs(UnmanagedType.BStr), In]
				set;
			}
            /// <summary>
            /// Read-only Flowsheet reference; the interface declares no way to assign a different
            /// flowsheet.
            /// </summary>
            [DispId(1611005952)]
            Flowsheet OwnedFlowsheet
			{
				[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005952)]
				[return: MarshalAs(UnmanagedType.Interface)]
				get;
			}
			/// <summary>
			/// No PreserveSig attribute is present, so a failing HRESULT from the COM object is
			/// turned into a managed exception, typically COMException, rather than returned.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
			void EnterSRUEnvironment();
			/// <summary>
			/// Optional lets C# callers omit TemplatePathName. When supplied, the path goes in as a
			/// BSTR, and failures surface as exceptions in the same way as for EnterSRUEnvironment.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005955)]
			void LoadTemplate([In, Optional, MarshalAs(UnmanagedType.BStr)] string TemplatePathName);
        }
}
