/*
 * Supplies message text and integer resource ids for the exception types in this namespace.
 * Exceptions such as ArgumentOutOfRangeException pass one of the ids below to GetString(int) and
 * use the result as their message. GetString ignores the id and any format arguments and returns
 * an empty string, and HasString reports false for every key, so no id or key resolves to text.
 */
using System;
using System.Resources;

namespace System
{
	/// <summary>
	/// Sealed, with only static members and constants, so it is used without creating an instance.
	/// </summary>
	internal sealed class MRes
	{
		/// <summary>
		/// An exception thrown from a static constructor surfaces as TypeInitializationException
		/// and leaves the class unusable for the rest of the process, so any work placed here must
		/// not throw.
		/// </summary>
		static MRes()
		{

		}

		/// <summary>
		/// Neither the id nor args is read, so GetString(39) and GetString(39, "x") both return an
		/// empty string, and a null args array causes no error.
		/// </summary>
		internal static string GetString(int resource, params Object[] args)
		{
            return ""; 
		}

		/// <summary>
		/// The string-key overload behaves the same way: the key and args are ignored, so even a
		/// null key returns an empty string instead of throwing.
		/// </summary>
		internal static string GetString(string key, params Object[] args) 
		{
            return "";
		}

		/// <summary>
		/// Returns false for any id, so a caller that checks HasString before GetString always
		/// takes its not-found branch.
		/// </summary>
		internal static bool HasString(int name)
		{
            return false;
		}

		internal static bool HasString(string name) 
		{
            return false;
		}


		#region Enumeration

		/// <summary>
		/// These ids are const, so each use compiles to the literal number:
		/// ArgumentOutOfRangeException passes 39 (Arg_ArgumentOutOfRangeException), and
		/// BadImageFormatException passes 59.
		/// </summary>
		internal const int ObjectDisposed_Generic 			= 63;
		internal const int ArgumentOutOfRange_NeedNonNegNum = 53;
		internal const int ArgumentNull_Generic				= 121;

		/// <summary>
		/// Arg_ numbers do not follow name order; Arg_ArgumentException is 40 while
		/// Arg_AccessException is 130, so refer to ids by name, not by position.
		/// </summary>
		internal const int Arg_AccessException 				= 130;
		internal const int Arg_ApplicationException 		= 126;
		internal const int Arg_ArgumentException 			= 40;
		internal const int Arg_ArgumentOutOfRangeException 	= 39;
		internal const int Arg_BadImageFormatException 		= 59;
		internal const int Arg_EnumIllegalVal 				= 104;
		internal const int Arg_FormatException 				= 127;
		internal const int Arg_InvalidBase 					= 43;
		internal const int Arg_InvalidOperationException 	= 124;
		internal const int Arg_MissingMemberException 		= 131;
		internal const int Arg_NotSupportedException 		= 123;
		internal const int Arg_ParamName_Name 				= 38;
		internal const int Arg_PlatformNotSupported 		= 125;
		/// <summary>
		/// The registry ids from Arg_RegBadKeyKind to Arg_RegSubKeyValueAbsent run consecutively
		/// from 105 to 116 in declaration order.
		/// </summary>
		internal const int Arg_RegBadKeyKind 				= 105;
		internal const int Arg_RegInvalidKeyName 			= 106;
		internal const int Arg_RegKeyDelHive 				= 107;
		internal const int Arg_RegKeyNoRemoteConnect 		= 108;
		internal const int Arg_RegKeyNotFound 				= 109;
		internal const int Arg_RegKeyOutOfRange 			= 110;
		internal const int Arg_RegKeyStrLenBug 				= 111;
		internal const int Arg_RegSetBadArrType 			= 112;
		internal const int Arg_RegSetMismatchedKind 		= 113;
		internal const int Arg_RegSetStrArrNull 			= 114;
		internal const int Arg_RegSubKeyAbsent 				= 115;
		internal const int Arg_RegSubKeyValueAbsent 		= 116;
		internal const int Arg_TimeoutException 			= 41;
		internal const int Arg_UnauthorizedAccessException 	= 129;
		internal const int Arg_UnknownTypeCode 				= 42;
		internal const int Argument_EmptyFileName 			= 51;
		internal const int Argument_InvalidFlag 			= 49;
		internal const int Argument_InvalidPermissionState 	= 44;
		internal const int Argument_InvalidSubPath 			= 52;
		internal const int Argument_InvalidValue 			= 48;
		internal const int Argument_PathEmpty 				= 50;
		internal const int Argument_StreamNotReadable 		= 46;
		internal const int Argument_StreamNotWritable 		= 47;
		internal const int Argument_WrongType 				= 45;
		internal const int ArgumentNull_Key 				= 54;
		internal const int ArgumentNull_WithParamName 		= 122;
		internal const int AssemblyNotFound_FileName 		= 35;
		internal const int BadImageFormat_ResourceNameCorrupted 		= 61;
		internal const int BadImageFormat_ResourcesHeaderCorrupted 		= 62;
		internal const int BadImageFormat_ResourcesNameOutOfSection 	= 60;
		internal const int FileNotFound_FileName 						= 34;
		internal const int Format_NeedSingleChar 						= 102;
		internal const int InvalidCast_DBNull 							= 90;
		internal const int InvalidCast_Empty 							= 91;
		internal const int InvalidCast_FromTo 							= 103;
		internal const int InvalidCast_IConvertible 					= 92;
		internal const int InvalidOperation_RegRemoveSubKey 			= 117;
		internal const int InvalidOperation_ResourceNotString_Name 		= 58;
		internal const int InvalidOperation_ResourceNotString_Type 		= 57;
		internal const int InvalidOperation_TimeoutsNotSupported 		= 56;
		internal const int InvalidOperation_UnknownWin32Error 			= 55;
		internal const int InvalidProgram_Default 						= 128;
		/// <summary>
		/// The five IO_ ids fill 29 through 33 but are listed alphabetically;
		/// IO_SharingViolation_File is the lowest, at 29.
		/// </summary>
		internal const int IO_CannotCreateDirectory 					= 33;
		internal const int IO_InvalidStringLen_Len 						= 30;
		internal const int IO_SharingViolation_File 					= 29;
		internal const int IO_SourceDestMustBeDifferent 				= 31;
		internal const int IO_SourceDestMustHaveSameRoot 				= 32;
		/// <summary>
		/// The 29 IsolatedStorage_ ids cover each value from 0 to 28 exactly once, and no other id
		/// in the class falls in that range.
		/// </summary>
		internal const int IsolatedStorage_ApplicationGrantSet 			= 6;
		internal const int IsolatedStorage_ApplicationMissingIdentity 	= 1;
		internal const int IsolatedStorage_ApplicationNoEvidence 		= 8;
		internal const int IsolatedStorage_ApplicationUndefined 		= 25;
		internal const int IsolatedStorage_AssemblyGrantSet 			= 4;
		internal const int IsolatedStorage_AssemblyMissingIdentity 		= 0;
		internal const int IsolatedStorage_AssemblyNoEvidence 			= 9;
		internal const int IsolatedStorage_AssemblyUndefined 			= 26;
		internal const int IsolatedStorage_CreateDirectory 				= 13;
		internal const int IsolatedStorage_CurrentSizeUndefined 		= 23;
		internal const int IsolatedStorage_DeleteDirectories 			= 11;
		internal const int IsolatedStorage_DeleteDirectory 				= 14;
		internal const int IsolatedStorage_DeleteFile 					= 12;
		internal const int IsolatedStorage_DomainGrantSet 				= 5;
		internal const int IsolatedStorage_DomainMissingIdentity 		= 2;
		internal const int IsolatedStorage_DomainNoEvidence 			= 10;
		internal const int IsolatedStorage_DomainUndefined 				= 24;
		internal const int IsolatedStorage_Exception 					= 21;
		internal const int IsolatedStorage_FileOpenMode 				= 17;
		internal const int IsolatedStorage_Init 						= 7;
		internal const int IsolatedStorage_NoManifest 					= 3;
		internal const int IsolatedStorage_Operation 					= 15;
		internal const int IsolatedStorage_path 						= 16;
		internal const int IsolatedStorage_QuotaIsUndefined 			= 22;
		internal const int IsolatedStorage_QuotaViolation 				= 28;
		internal const int IsolatedStorage_Scope_Invalid 				= 20;
		internal const int IsolatedStorage_Scope_U_R_M 					= 19;
		internal const int IsolatedStorage_SeekOrigin 					= 18;
		internal const int IsolatedStorage_StoreNotOpen 				= 27;
		/// <summary>
		/// NotSupported_ ids fill 65 through 87 with no gaps: the Unreadable, Unseekable and
		/// Unwritable stream ids take 65 to 67, and NotSupported_Method begins the rest at 68.
		/// </summary>
		internal const int NotSupported_Method 							= 68;
		internal const int NotSupported_OpenGenericParameterBaseType 	= 71;
		internal const int NotSupported_OpenGenericParameterGetInterfaces 	= 72;
		internal const int NotSupported_OpenGenericParameterGetNestedTypes 	= 73;
		internal const int NotSupported_OpenGenericParameterIsAssignableFrom 	= 70;
		internal const int NotSupported_OpenGenericParameterIsSubclassOf 	= 69;
		internal const int NotSupported_OpenGenericParameterReflectedType 	= 74;
		internal const int NotSupported_OpenMethodCallingConvention 		= 86;
		internal const int NotSupported_OpenMethodInvoke 				= 83;
		internal const int NotSupported_OpenMethodParams 				= 84;
		internal const int NotSupported_OpenMethodReturnType 			= 87;
		internal const int NotSupported_OpenMethodToString 				= 85;
		internal const int NotSupported_OpenTypeGetEvent 				= 75;
		internal const int NotSupported_OpenTypeGetEvents 				= 76;
		internal const int NotSupported_OpenTypeGetField 				= 77;
		internal const int NotSupported_OpenTypeGetFields 				= 78;
		internal const int NotSupported_OpenTypeGetMember 				= 79;
		internal const int NotSupported_OpenTypeGetMembers 				= 80;
		internal const int NotSupported_OpenTypeGetMethods 				= 81;
		internal const int NotSupported_OpenTypeGetProperties 			= 82;
		internal const int NotSupported_UnreadableStream 				= 65;
		internal const int NotSupported_UnseekableStream 				= 66;
		internal const int NotSupported_UnwritableStream 				= 67;
		internal const int ObjectDisposed_RegKeyClosed 					= 118;
		internal const int ObjectDisposed_ResourceSet 					= 64;
		/// <summary>
		/// Overflow_ ids run from 93 to 101 in the listed order, one per type from Byte to UInt64.
		/// </summary>
		internal const int Overflow_Byte 								= 93;
		internal const int Overflow_Char 								= 94;
		internal const int Overflow_Int16 								= 95;
		internal const int Overflow_Int32 								= 96;
		internal const int Overflow_Int64 								= 97;
		internal const int Overflow_SByte 								= 98;
		internal const int Overflow_UInt16 								= 99;
		internal const int Overflow_UInt32 								= 100;
		internal const int Overflow_UInt64 								= 101;
		internal const int PathNotFound_Path 							= 36;
		internal const int PathTooLong 									= 37;
		internal const int Security_RegistryPermission 					= 119;
		/// <summary>
		/// TypeLoad_ ids take 132 to 135 but are listed out of numeric order; TypeLoad_Generic is
		/// the lowest, at 132.
		/// </summary>
		internal const int TypeLoad_Assembly 							= 135;
		internal const int TypeLoad_Generic 							= 132;
		internal const int TypeLoad_Type 								= 134;
		internal const int TypeLoad_TypeAssembly 						= 133;
		internal const int UnauthorizedAccess_IODenied_Path 			= 88;
		internal const int UnauthorizedAccess_RegistryKeyGeneric_Key 	= 89;
		internal const int UnauthorizedAccess_RegistryNoWrite 			= 120;

		#endregion



	}
}
