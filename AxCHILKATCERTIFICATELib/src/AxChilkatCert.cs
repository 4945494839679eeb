/*
 * Hosts a COM ActiveX certificate control in Windows Forms through AxHost and forwards every
 * property and method to the control's IChilkatCert interface. The base class creates the control
 * from the class id passed to the constructor and then calls AttachInterfaces, which stores the
 * interface in the ocx field that all other members read. Every getter, setter and method first
 * checks that field and throws InvalidActiveXStateException, naming itself and the kind of access,
 * while it is null. Arguments and results pass through unchanged in both directions, so Int32
 * flags, strings and COM objects carry whatever meaning the control gives them.
 */
namespace AxCHILKATCERTIFICATELib
{

	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	
	using System.Windows.Forms;
	
	/// <summary>AxHost class for CHILKATCERTIFICATELib.ChilkatCert</summary>
	[ DesignTimeVisible(true) ]
	[ System.Windows.Forms.AxHost.ClsidAttribute("{E2A74106-0416-43d8-8FE8-833E9AD098EA}") ]
	public class AxChilkatCert : AxHost
	{

		/// <summary>
		/// Initializes a new instance of AxChilkatCert class which
		/// will wrap the CHILKATCERTIFICATELib.IChilkatCert instance.
		/// </summary>
		public AxChilkatCert()
			: base("e2a74106-0416-43d8-8fe8-833e9ad098ea")
		{}
		/// <summary>
		/// The only state the wrapper holds, shared by every property and method. It stays null
		/// from construction until AttachInterfaces succeeds, and it remains null if that step
		/// throws. Because each member tests it first, a null here makes callers get
		/// InvalidActiveXStateException, not NullReferenceException.
		/// </summary>
		CHILKATCERTIFICATELib.IChilkatCert ocx = null;

		/// <summary>Version</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(1) ]
		public virtual string Version
		{
			// Every read-only getter follows this pattern. The null check runs first, so the
			// exception carries the property name and PropertyGet. The value is fetched from the
			// control on each access and is not cached here, so each read costs one COM call.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Version;} 
		}

		/// <summary>ForSecureEmail</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(3) ]
		public virtual Int32 ForSecureEmail
		{
			// DesignerSerializationVisibility.Hidden keeps the designer from writing these values
			// into form code. That matters because every getter throws unless a live control is
			// attached.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ForSecureEmail", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ForSecureEmail;} 
		}

		/// <summary>ForServerAuthentication</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(4) ]
		public virtual Int32 ForServerAuthentication
		{
			// The Int32 is returned raw and is not converted to bool here, so callers compare it
			// with the values the control uses.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ForServerAuthentication", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ForServerAuthentication;} 
		}

		/// <summary>ForClientAuthentication</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(5) ]
		public virtual Int32 ForClientAuthentication
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ForClientAuthentication", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ForClientAuthentication;} 
		}

		/// <summary>ForCodeSigning</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(6) ]
		public virtual Int32 ForCodeSigning
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ForCodeSigning", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ForCodeSigning;} 
		}

		/// <summary>ForTimeStamping</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(7) ]
		public virtual Int32 ForTimeStamping
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ForTimeStamping", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ForTimeStamping;} 
		}

		/// <summary>SerialNumber</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(8) ]
		public virtual string SerialNumber
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SerialNumber", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SerialNumber;} 
		}

		/// <summary>ValidFrom</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(9) ]
		public virtual DateTime ValidFrom
		{
			// The DateTime is produced by interop marshalling of the interface's date value. This
			// getter adds no time-zone or kind conversion of its own.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ValidFrom", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ValidFrom;} 
		}

		/// <summary>ValidTo</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(10) ]
		public virtual DateTime ValidTo
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ValidTo", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ValidTo;} 
		}

		/// <summary>SubjectCN</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(11) ]
		public virtual string SubjectCN
		{
			// Each Subject* and Issuer* getter fetches one field with its own COM call, so reading
			// the whole name costs one call per part.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectCN", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectCN;} 
		}

		/// <summary>SubjectOU</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(12) ]
		public virtual string SubjectOU
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectOU", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectOU;} 
		}

		/// <summary>SubjectO</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(13) ]
		public virtual string SubjectO
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectO", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectO;} 
		}

		/// <summary>SubjectL</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(14) ]
		public virtual string SubjectL
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectL", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectL;} 
		}

		/// <summary>SubjectS</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(15) ]
		public virtual string SubjectS
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectS", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectS;} 
		}

		/// <summary>SubjectC</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(16) ]
		public virtual string SubjectC
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectC", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectC;} 
		}

		/// <summary>SubjectE</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(17) ]
		public virtual string SubjectE
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectE", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectE;} 
		}

		/// <summary>IssuerCN</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(18) ]
		public virtual string IssuerCN
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerCN", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerCN;} 
		}

		/// <summary>IssuerOU</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(19) ]
		public virtual string IssuerOU
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerOU", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerOU;} 
		}

		/// <summary>IssuerO</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(20) ]
		public virtual string IssuerO
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerO", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerO;} 
		}

		/// <summary>IssuerL</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(21) ]
		public virtual string IssuerL
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerL", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerL;} 
		}

		/// <summary>IssuerS</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(22) ]
		public virtual string IssuerS
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerS", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerS;} 
		}

		/// <summary>IssuerC</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(23) ]
		public virtual string IssuerC
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerC", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerC;} 
		}

		/// <summary>IssuerE</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(24) ]
		public virtual string IssuerE
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerE", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerE;} 
		}

		/// <summary>SubjectDN</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(32) ]
		public virtual string SubjectDN
		{
			// The distinguished name is read as one string from the control. It is not assembled
			// from the separate Subject* getters above, so any agreement between them is up to the
			// control.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SubjectDN", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubjectDN;} 
		}

		/// <summary>IssuerDN</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(33) ]
		public virtual string IssuerDN
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IssuerDN", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IssuerDN;} 
		}

		/// <summary>LastErrorHtml</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(34) ]
		public virtual string LastErrorHtml
		{
			// The three LastError* getters show the control's last-error record in different
			// formats. The method wrappers add no error translation, so after a failing return
			// value these are how a caller learns more.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("LastErrorHtml", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.LastErrorHtml;} 
		}

		/// <summary>LastErrorXml</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(35) ]
		public virtual string LastErrorXml
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("LastErrorXml", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.LastErrorXml;} 
		}

		/// <summary>LastErrorText</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(36) ]
		public virtual string LastErrorText
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("LastErrorText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.LastErrorText;} 
		}

		/// <summary>Rfc822Name</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(39) ]
		public virtual string Rfc822Name
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Rfc822Name", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Rfc822Name;} 
		}

		/// <summary>Expired</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(40) ]
		public virtual Int32 Expired
		{
			// This property is separate from the IsExpired() method further down. Each forwards to
			// its own member of the control, and nothing here ties their results together.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Expired", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Expired;} 
		}

		/// <summary>SignatureVerified</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(41) ]
		public virtual Int32 SignatureVerified
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SignatureVerified", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SignatureVerified;} 
		}

		/// <summary>Revoked</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(42) ]
		public virtual Int32 Revoked
		{
			// This reads the control's Revoked value without triggering any check. CheckRevoked()
			// below is the call that asks the control to check revocation.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Revoked", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Revoked;} 
		}

		/// <summary>TrustedRoot</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(43) ]
		public virtual Int32 TrustedRoot
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("TrustedRoot", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TrustedRoot;} 
		}

		/// <summary>Sha1Thumbprint</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(46) ]
		public virtual string Sha1Thumbprint
		{
			// The thumbprint string is passed on exactly as the control formats it. No case or
			// separator normalisation happens here.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Sha1Thumbprint", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Sha1Thumbprint;} 
		}

		/// <summary>HasKeyContainer</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(49) ]
		public virtual Int32 HasKeyContainer
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("HasKeyContainer", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.HasKeyContainer;} 
		}

		/// <summary>KeyContainerName</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(50) ]
		public virtual string KeyContainerName
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("KeyContainerName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.KeyContainerName;} 
		}

		/// <summary>CspName</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(51) ]
		public virtual string CspName
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("CspName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CspName;} 
		}

		/// <summary>MachineKeyset</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(52) ]
		public virtual Int32 MachineKeyset
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("MachineKeyset", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.MachineKeyset;} 
		}

		/// <summary>Silent</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(53) ]
		public virtual Int32 Silent
		{
			// This is read-only through the wrapper, because no setter is declared, even though
			// the control may expose more.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("Silent", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Silent;} 
		}

		/// <summary>IntendedKeyUsage</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(62) ]
		public virtual Int32 IntendedKeyUsage
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IntendedKeyUsage", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IntendedKeyUsage;} 
		}

		/// <summary>IsRoot</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(66) ]
		public virtual Int32 IsRoot
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("IsRoot", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.IsRoot;} 
		}


		/// <summary>VerboseLogging</summary>
		[ DispId(69) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Int32 VerboseLogging 
		{
			// VerboseLogging is one of only three properties here with a setter, the others being
			// AvoidWindowsPkAccess and DebugLogFilePath. The getter and setter each repeat the
			// null check and report PropertyGet or PropertySet as appropriate.
			get { if (ocx == null) throw new AxHost.InvalidActiveXStateException("VerboseLogging", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.VerboseLogging;}
			// Any Int32 reaches the control unchecked, because no range or 0/1 validation is done
			// in the wrapper. Assigning before AttachInterfaces has run throws instead of being
			// queued.
			set { if (ocx == null) throw new AxHost.InvalidActiveXStateException("VerboseLogging", AxHost.ActiveXInvokeKind.PropertySet); ocx.VerboseLogging = value;}
		}

		/// <summary>CertVersion</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(70) ]
		public virtual Int32 CertVersion
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("CertVersion", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CertVersion;} 
		}

		/// <summary>OcspUrl</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(72) ]
		public virtual string OcspUrl
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("OcspUrl", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.OcspUrl;} 
		}

		/// <summary>SelfSigned</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(75) ]
		public virtual Int32 SelfSigned
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("SelfSigned", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SelfSigned;} 
		}

		/// <summary>PrivateKeyExportable</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(78) ]
		public virtual Int32 PrivateKeyExportable
		{
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("PrivateKeyExportable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.PrivateKeyExportable;} 
		}


		/// <summary>AvoidWindowsPkAccess</summary>
		[ DispId(79) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Int32 AvoidWindowsPkAccess 
		{
			// The getter returns the control's current value. Until the setter below is used, that
			// is whatever default the control starts with.
			get { if (ocx == null) throw new AxHost.InvalidActiveXStateException("AvoidWindowsPkAccess", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AvoidWindowsPkAccess;}
			// Like the other setters, this is forwarded immediately. Startup code that sets it
			// must therefore run after the control is attached, or the assignment throws.
			set { if (ocx == null) throw new AxHost.InvalidActiveXStateException("AvoidWindowsPkAccess", AxHost.ActiveXInvokeKind.PropertySet); ocx.AvoidWindowsPkAccess = value;}
		}

		/// <summary>ValidFromStr</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(82) ]
		public virtual string ValidFromStr
		{
			// This is the string counterpart of ValidFrom. The text is the control's own, so the
			// wrapper does no formatting and depends on no culture.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ValidFromStr", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ValidFromStr;} 
		}

		/// <summary>ValidToStr</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ DispId(83) ]
		public virtual string ValidToStr
		{
			// Reading ValidTo and ValidToStr makes two separate COM calls. The wrapper does not
			// derive one from the other.
			get{ if (ocx == null) throw new AxHost.InvalidActiveXStateException("ValidToStr", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ValidToStr;} 
		}


		/// <summary>DebugLogFilePath</summary>
		[ DispId(84) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string DebugLogFilePath 
		{
			// The returned path is the control's current setting, not a value remembered by the
			// wrapper.
			get { if (ocx == null) throw new AxHost.InvalidActiveXStateException("DebugLogFilePath", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DebugLogFilePath;}
			// The path string goes to the control as given. It is not checked for existence or
			// normalised here.
			set { if (ocx == null) throw new AxHost.InvalidActiveXStateException("DebugLogFilePath", AxHost.ActiveXInvokeKind.PropertySet); ocx.DebugLogFilePath = value;}
		}

		/// <summary>ExportCertXml</summary>
		public virtual string ExportCertXml()
		{
			// Method wrappers report MethodInvoke in the exception, which tells a failed method
			// call apart from a failed property access on the same name.
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportCertXml", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Method wrappers all follow one shape. They check ocx, call through and return the
			// control's result, with no retry or error translation. Failures surface
			// only through the control's return value or a COM exception it raises.
			return ocx.ExportCertXml();
		}

		/// <summary>SetPrivateKey</summary>
		public virtual Int32 SetPrivateKey(CHILKATCERTIFICATELib.privateKey privKey)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("SetPrivateKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The privateKey object reference is handed straight to the control. The Int32 that
			// comes back is the control's own status value.
			return ocx.SetPrivateKey(privKey);
		}

		/// <summary>FindIssuer</summary>
		public virtual CHILKATCERTIFICATELib.ChilkatCert FindIssuer()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("FindIssuer", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The issuer comes back as the ChilkatCert coclass that the interface declares.
			return ocx.FindIssuer();
		}

		/// <summary>LoadByIssuerAndSerialNumber</summary>
		public virtual Int32 LoadByIssuerAndSerialNumber(string issuerCN, string serialNum)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadByIssuerAndSerialNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Both parameters are strings, so swapping them still compiles. Call sites must keep
			// the issuer name first and the serial number second.
			return ocx.LoadByIssuerAndSerialNumber(issuerCN, serialNum);
		}

		/// <summary>SetPrivateKeyPem</summary>
		public virtual Int32 SetPrivateKeyPem(string privKeyPem)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("SetPrivateKeyPem", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The PEM text is forwarded unparsed, so malformed input is reported only through the
			// control's return value or last-error properties.
			return ocx.SetPrivateKeyPem(privKeyPem);
		}

		/// <summary>GetPrivateKeyPem</summary>
		public virtual string GetPrivateKeyPem()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("GetPrivateKeyPem", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The key text comes back as produced by the control. The wrapper keeps no copy of it.
			return ocx.GetPrivateKeyPem();
		}

		/// <summary>GetValidToDt</summary>
		public virtual CHILKATCERTIFICATELib.ICkDateTime GetValidToDt()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("GetValidToDt", AxHost.ActiveXInvokeKind.MethodInvoke);
			// This returns a COM date object through its ICkDateTime interface rather than a .NET
			// DateTime. The caller receives a runtime-callable wrapper whose lifetime follows
			// normal interop rules.
			return ocx.GetValidToDt();
		}

		/// <summary>GetValidFromDt</summary>
		public virtual CHILKATCERTIFICATELib.ICkDateTime GetValidFromDt()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("GetValidFromDt", AxHost.ActiveXInvokeKind.MethodInvoke);
			// This is the ICkDateTime counterpart of ValidFrom. Both read the start of validity
			// through different control members.
			return ocx.GetValidFromDt();
		}

		/// <summary>IsExpired</summary>
		public virtual Int32 IsExpired()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("IsExpired", AxHost.ActiveXInvokeKind.MethodInvoke);
			// This is a method, distinct from the Expired property. Its Int32 result is returned
			// unchanged.
			return ocx.IsExpired();
		}

		/// <summary>HasPrivateKey</summary>
		public virtual Int32 HasPrivateKey()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("HasPrivateKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Reports the control's own answer about whether a private key is present. This
			// wrapper tracks nothing itself.
			return ocx.HasPrivateKey();
		}

		/// <summary>SaveToFile</summary>
		public virtual Int32 SaveToFile(string filename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("SaveToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Path handling, overwriting and errors are left to the control. The Int32 result is
			// the only success signal here.
			return ocx.SaveToFile(filename);
		}

		/// <summary>ExportPublicKey</summary>
		public virtual CHILKATCERTIFICATELib.publicKey ExportPublicKey()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportPublicKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The publicKey comes back as a COM object from the control. The wrapper does not
			// inspect or copy it.
			return ocx.ExportPublicKey();
		}

		/// <summary>ExportPrivateKey</summary>
		public virtual CHILKATCERTIFICATELib.privateKey ExportPrivateKey()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportPrivateKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Returns the privateKey COM object from the control. Whether export is allowed is
			// decided by the control, for example against PrivateKeyExportable.
			return ocx.ExportPrivateKey();
		}

		/// <summary>LoadByEmailAddress</summary>
		public virtual Int32 LoadByEmailAddress(string emailAddress)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadByEmailAddress", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Together with LoadByCommonName and LoadByIssuerAndSerialNumber, this replaces the
			// certificate the control holds. Property reads made afterwards reflect the newly
			// loaded one.
			return ocx.LoadByEmailAddress(emailAddress);
		}

		/// <summary>LoadByCommonName</summary>
		public virtual Int32 LoadByCommonName(string name)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadByCommonName", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.LoadByCommonName(name);
		}

		/// <summary>PemFileToDerFile</summary>
		public virtual Int32 PemFileToDerFile(string pemFilename, string derFilename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("PemFileToDerFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Both paths are strings in the order source PEM, then destination DER. Swapping them
			// compiles and would pass the DER path as the source.
			return ocx.PemFileToDerFile(pemFilename, derFilename);
		}

		/// <summary>LinkPrivateKey</summary>
		public virtual Int32 LinkPrivateKey(string keyContainerName, Int32 machineKeyset, Int32 forSigning)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LinkPrivateKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			// machineKeyset and forSigning are forwarded as raw Int32 values, with no
			// normalisation to 0 or 1 in the wrapper.
			return ocx.LinkPrivateKey(keyContainerName, machineKeyset, forSigning);
		}

		/// <summary>ExportCertPem</summary>
		public virtual string ExportCertPem()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportCertPem", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The PEM text is returned as a .NET string marshalled from the control's result.
			return ocx.ExportCertPem();
		}

		/// <summary>ExportCertDer</summary>
		public virtual object ExportCertDer()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportCertDer", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The DER bytes arrive as whatever the COM variant is marshalled to, typed as object,
			// so callers must cast to the concrete type themselves.
			return ocx.ExportCertDer();
		}

		/// <summary>ExportCertPemFile</summary>
		public virtual Int32 ExportCertPemFile(string filename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportCertPemFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// ExportCertPemFile and ExportCertDerFile both take only a file name, and the control
			// chooses how to write it. Each returns an Int32 status.
			return ocx.ExportCertPemFile(filename);
		}

		/// <summary>ExportCertDerFile</summary>
		public virtual Int32 ExportCertDerFile(string filename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportCertDerFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.ExportCertDerFile(filename);
		}

		/// <summary>LoadPfxFile</summary>
		public virtual Int32 LoadPfxFile(string pfxFilename, string password)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadPfxFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The password string is passed to the control as given. The wrapper keeps no
			// reference to it after the call returns.
			return ocx.LoadPfxFile(pfxFilename, password);
		}

		/// <summary>LoadPfxData</summary>
		public virtual Int32 LoadPfxData(object pfxData, string password)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadPfxData", AxHost.ActiveXInvokeKind.MethodInvoke);
			// pfxData is typed object, so any value compiles. It is marshalled as a COM variant at
			// the call, and whether its contents are usable is decided by the control.
			return ocx.LoadPfxData(pfxData, password);
		}

		/// <summary>ExportToPfxFile</summary>
		public virtual Int32 ExportToPfxFile(string pfxFilename, string password, Int32 includeChain)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExportToPfxFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// includeChain is a raw Int32 forwarded unchanged, and the control interprets it.
			return ocx.ExportToPfxFile(pfxFilename, password, includeChain);
		}

		/// <summary>CheckRevoked</summary>
		public virtual Int32 CheckRevoked()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("CheckRevoked", AxHost.ActiveXInvokeKind.MethodInvoke);
			// This asks the control to perform the revocation check. The Revoked property above
			// only reads a value.
			return ocx.CheckRevoked();
		}

		/// <summary>GetEncoded</summary>
		public virtual string GetEncoded()
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("GetEncoded", AxHost.ActiveXInvokeKind.MethodInvoke);
			// GetEncoded and SetFromEncoded form a string round trip. The text from one is meant
			// as input to the other, and the wrapper changes neither.
			return ocx.GetEncoded();
		}

		/// <summary>SetFromEncoded</summary>
		public virtual Int32 SetFromEncoded(string encodedCert)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("SetFromEncoded", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Loading from an encoded string replaces the held certificate in the control, just as
			// the Load* methods do.
			return ocx.SetFromEncoded(encodedCert);
		}

		/// <summary>SaveLastError</summary>
		public virtual Int32 SaveLastError(string filename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("SaveLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The filename is forwarded so the control can write its last-error record. The Int32
			// result reports whether that write succeeded.
			return ocx.SaveLastError(filename);
		}

		/// <summary>LoadFromFile</summary>
		public virtual Int32 LoadFromFile(string filename)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			// LoadFromFile, LoadFromBase64 and LoadFromBinary differ only in input form. Each
			// returns the control's status for loading.
			return ocx.LoadFromFile(filename);
		}

		/// <summary>LoadFromBase64</summary>
		public virtual Int32 LoadFromBase64(string encodedCert)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadFromBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.LoadFromBase64(encodedCert);
		}

		/// <summary>LoadFromBinary</summary>
		public virtual Int32 LoadFromBinary(object binaryBlob)
		{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadFromBinary", AxHost.ActiveXInvokeKind.MethodInvoke);
			// binaryBlob is typed object and is marshalled as a variant. Callers must pass a value
			// the control accepts as certificate bytes.
			return ocx.LoadFromBinary(binaryBlob);
		}
		/// <summary>
		/// Called by base class when the wrapped OCX is instantiated.
		/// </summary>
		protected override void AttachInterfaces()
		{
			// The AxHost base calls this once the control exists. The try keeps an exception from
			// GetOcx or the cast from leaving control creation, so ocx simply stays null and later
			// member access throws InvalidActiveXStateException.
			try
			{
				// Casting the COM object to IChilkatCert performs a QueryInterface. If the object
				// does not implement that interface, the cast raises InvalidCastException, which
				// the catch below absorbs.
				ocx = (CHILKATCERTIFICATELib.IChilkatCert)  this.GetOcx();
			}
			catch (Exception)
			{};
		}
	}
}
