/*
 * Decodes captured fieldbus telegrams layer by layer for the ePB, eFF and ePN protocols, writing
 * results into nested structures of a TelegramData_S1 passed by reference. ExtractLayerData is the
 * single entry point: it picks a decoder by protocol and by layer 2 to 4, and each higher-layer
 * decoder first calls back into it for the layer below, so asking for layer 4 decodes the whole
 * stack. Each layer sets its own m_bDecoded flag and returns false on a repeat call, and an
 * invalid lower layer makes the layers above it invalid. The handler also keeps state across
 * telegrams (last FDL request service, last FF addresses, known FF connection formats, pending
 * address queries), so the result for one telegram can depend on which telegrams were decoded
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace velvaRix
{
  //////////////////////////////////////////////////////////////////////////////////////////////////
  //
  public class TelegramHandler
  {
    /// <summary>
    /// ExtractData_DP reads the entry at index m_lTelNo - 1 of this list to classify a single-byte
    /// acknowledge by the DP service of that entry, so the list order has to match the telegram
    /// numbering.
    /// </summary>
    public List<jalreLin.TelegramData_S1> m_lstData_S1 = new List<jalreLin.TelegramData_S1>();
    public List<jalreLin.TelegramData_S1> m_lstFilterData_S1 = new List<jalreLin.TelegramData_S1>();

    /// <summary>
    /// Used only to record slave ident numbers from slave diagnosis responses; while it is null,
    /// that recording is skipped.
    /// </summary>
    public MainDialog m_mainDialog;

    /// <summary>
    /// Keyed by GetAddressKey of the DLL addresses. The value pairs the connection format byte with
    /// the publisher-dynamic flag. An entry is written when an eEC1 or eEC2
    /// telegram carries at least 8 parameter bytes; later telegrams on the same key read it to size
    /// their parameter block.
    /// </summary>
    public Dictionary<UInt32, KeyValuePair<Byte, bool>> m_dicFFConnections = new Dictionary<UInt32, KeyValuePair<Byte, bool>>();  //connections later then 1.1 DLL - holds encoded format and publisher dynamic
    /// <summary>
    /// Gates the ident-number recording in ExtractData_DP; it has no other effect on decoding in
    /// this class.
    /// </summary>
    public bool m_bOnlineView = true;

    /// <summary>
    /// Holds 32-bit indexes taken from address-query requests. A later response that carries the
    /// same index is reported as eAddressReport and removes the entry, so each request is matched
    /// by at most one response.
    /// </summary>
    private List<Int64> m_lstDllAddressQueryAdditionals = new List<Int64>();

    /// <summary>
    /// Written whenever a PROFIBUS request frame decodes to a known service; read only in the
    /// response branch of ExtractData_FDL when the response's function code is not one of the
    /// listed acknowledge codes.
    /// </summary>
    private jalreLin.eServiceS2 m_eLastFdlService;
    /// <summary>
    /// Addresses of the last FF telegram of a class that carries both addresses. eDT4 and
    /// eSR telegrams carry no destination address, and eDT5 carries no source address,
    /// so they borrow them from here.
    /// </summary>
    private Byte[] m_byLastFFDAddress;
    /// <summary>
    /// Both stored addresses are cleared and refilled together on every telegram of the six classes
    /// listed in ExtractData_FF_DLL, so a class that carries only a destination leaves no stored
    /// source behind.
    /// </summary>
    private Byte[] m_byLastFFSAddress;

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    public
      TelegramHandler()
    {
      // No request service has been seen yet when the handler is created.
      m_eLastFdlService = jalreLin.eServiceS2.eUnknown;
    }    //TelegramHandler

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    public Boolean
      ExtractLayerData( ref jalreLin.TelegramData_S1 data, int lLayer, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      // Serializes decoding because all decoders share the handler's fields. Monitor locks are
      // reentrant for the owning thread, so the layer-3 and layer-4 decoders can call back into
      // this method while the lock is already held without deadlocking.
      lock ( this )
      {
        // Unknown protocols and layers outside 2 to 4 return false, the same value a decoder
        // returns for a layer that is already decoded, so a caller cannot tell these cases apart
        // from the return value alone.
        switch ( data.m_eDataProtocol )
        {
          case jalreLin.eDataProtocol.ePB:
            if ( lLayer < 2 || lLayer > 4 )
              return false;

            // Layer 2 decodes the FDL frame, layer 3 the DP service and layer 4 the application
            // data; each upper decoder decodes the layers beneath it first.
            switch ( lLayer )
            {
              case 2:
                return ExtractData_FDL( ref data, busType, bFilterMode );
              case 3:
                return ExtractData_DP( ref data, busType, bFilterMode, false );
              case 4:
                return ExtractData_Appl( ref data, busType, bFilterMode );
              default:
                return false;
            }

          case jalreLin.eDataProtocol.eFF:
            if ( lLayer < 2 || lLayer > 4 )
              return false;

            // The eFF layers map to the DLL frame, the FMS message and a further layer that only
            // checks the FMS result.
            switch ( lLayer )
            {
              case 2:
                return ExtractData_FF_DLL( ref data, busType, bFilterMode );
              case 3:
                return ExtractData_FF_FMS( ref data, busType, bFilterMode );
              case 4:
                return ExtractData_FF_XXX( ref data, busType, bFilterMode );

              default:
                return false;
            }

          case jalreLin.eDataProtocol.ePN:
            if ( lLayer < 2 || lLayer > 4 )
              return false;

            // The ePN layers map to the Ethernet frame, the IP/RPC or frame-id layer, and a layer
            // 4 that is only marked as decoded.
            switch ( lLayer )
            {
              case 2:
                return ExtractData_PN_L2( ref data, busType, bFilterMode );
              case 3:
                return ExtractData_PN_L3( ref data, busType, bFilterMode );
              case 4:
                return ExtractData_PN_L4( ref data, busType, bFilterMode );

              default:
                return false;
            }

          default:
            break;
        }

        return false;
      }
    }    //ExtractLayerData

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
    ExtractData_FDL( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      // Returns false only for the wrong protocol or a repeat call; every real decode attempt
      // returns true and reports problems through m_eDecodeError and m_sDataS2.m_bValid instead.
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePB )
        return false;                                //wrong protocol
      if ( data.m_sDataS2.m_bDecoded == true )
        return false;                                //already decoded

      // The decoded flag is set before any validation, so a frame that fails is not decoded again
      // on a later call.
      data.m_sDataS2.m_bDecoded = true;
      data.m_sDataS2.m_bValid = true;

      // Cleared first so that a frame which passes every check finishes with eNoError.
      data.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      // A missing buffer is reported as eWrongDataLength, the same error code used for wrong lengths.
      if ( data.m_byData == null )
      {
        data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataS2.m_bValid = false;
        return true;
      }

      int lLen = data.m_byData.Length;

      // An empty buffer stays valid but has no start delimiter, addresses or service set.
      if ( lLen < 1 )
        return true;

      //at least we can extract  telegram type    
      data.m_sDataS2.m_iStartDelimiter = data.m_byData[0];

      // The first byte selects the frame layout: 0x10 is a fixed 6-byte frame without data, 0x68 a
      // variable-length frame, 0xA2 a fixed frame with 8 data bytes, 0xDC a frame decoded as
      // eToken, and 0xE5 a single byte decoded as eSC. Any other value is eWrongStartDelimiter.
      switch ( data.m_sDataS2.m_iStartDelimiter )
      {
        case 0x10:
          // The 6 bytes are start delimiter, destination, source, frame control, checksum and end
          // delimiter.
          if ( lLen != 6 )
          {
            data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
            data.m_sDataS2.m_bValid = false;
            return true;
          }

          // The end delimiter and checksum are checked only for the three Profibus bus types; on
          // other bus types a frame of the right length is accepted without them.
          if ( busType == MainDialog.eFieldbusType.Profibus_DP || busType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
               busType == MainDialog.eFieldbusType.Profibus_Master )
          {
            if ( data.m_byData[5] != 0x16 )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongEndDelimiter;
              data.m_sDataS2.m_bValid = false;
              return true;
            }

            // The checksum is built from bytes 1 to 3 (destination, source, frame control),
            // passing the running total through MainDialog.LoByte after each addition, and is
            // compared with byte 4.
            Int16 wFcs = 0;
            for ( int i = 1; i <= 3; i++ )
            {
              wFcs = ( Int16 ) ( wFcs + data.m_byData[i] );
              wFcs = MainDialog.LoByte( wFcs );
            }

            if ( data.m_byData[4] != wFcs )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongCRC;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
          }

          data.m_sDataS2.m_iDADR = data.m_byData[1];
          data.m_sDataS2.m_iSADR = data.m_byData[2];
          data.m_sDataS2.m_iFrameControl = data.m_byData[3];

          break;
        case 0x68:
          // With length byte L the frame is L + 6 bytes: delimiter, L, L repeated, a byte not
          // checked here, then destination at 4, source at 5, frame control at 6, data, checksum
          // at L + 4 and end delimiter at L + 5. For example L = 5 gives 11 bytes, a checksum over
          // bytes 4 to 8 stored at index 9, and 2 data bytes at offset 7.
          if ( lLen < 10 )
          {
            data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
            data.m_sDataS2.m_bValid = false;
            return true;
          }
          // The two length bytes must agree before either is trusted for indexing.
          if ( data.m_byData[1] != data.m_byData[2] )
          {
            data.m_eDecodeError = jalreLin.eDecodeError.eWrongLengthRepeat;
            data.m_sDataS2.m_bValid = false;
            return true;
          }
          // The minimum of 10 bytes together with this check means L is at least 4, so every index
          // derived from L below lies inside the buffer.
          if ( lLen != ( data.m_byData[1] + 6 ) )
          {
            data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
            data.m_sDataS2.m_bValid = false;
            return true;
          }
          if ( busType == MainDialog.eFieldbusType.Profibus_DP || busType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
               busType == MainDialog.eFieldbusType.Profibus_Master )
          {
            if ( data.m_byData[( data.m_byData[1] + 5 )] != 0x16 )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongEndDelimiter;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
            Int16 wFcs = 0;
            // The checksum covers destination, source, frame control and all data bytes, that is
            // indexes 4 to L + 3.
            for ( int i = 4; i <= ( data.m_byData[1] + 3 ); i++ )
            {
              wFcs = ( Int16 ) ( wFcs + data.m_byData[i] );
              wFcs = MainDialog.LoByte( wFcs );
            }
            if ( data.m_byData[( data.m_byData[1] + 4 )] != wFcs )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongCRC;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
          }

          data.m_sDataS2.m_iDADR = data.m_byData[4];
          data.m_sDataS2.m_iSADR = data.m_byData[5];
          data.m_sDataS2.m_iFrameControl = data.m_byData[6];
          data.m_sDataS2.m_iDataOffset = 7;
          // L counts destination, source and frame control as well as the data, which is why 3 is
          // subtracted to get the data length.
          if ( data.m_byData[1] >= 3 )
            data.m_sDataS2.m_iDataLen = data.m_byData[1] - 3;

          break;
        case 0xA2:
          // The 14 bytes are delimiter, destination, source, frame control, 8 data bytes at 4 to
          // 11, checksum at 12 and end delimiter at 13.
          if ( lLen != 14 )
          {
            data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
            data.m_sDataS2.m_bValid = false;
            return true;
          }
          if ( busType == MainDialog.eFieldbusType.Profibus_DP || busType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
                        busType == MainDialog.eFieldbusType.Profibus_Master )
          {
            if ( data.m_byData[13] != 0x16 )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongEndDelimiter;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
            Int16 wFcs = 0;
            // Same checksum rule as the other frames, over bytes 1 to 11.
            for ( int i = 1; i <= 11; i++ )
            {
              wFcs = ( Int16 ) ( wFcs + data.m_byData[i] );
              wFcs = MainDialog.LoByte( wFcs );
            }
            if ( data.m_byData[12] != wFcs )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongCRC;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
          }

          data.m_sDataS2.m_iDADR = data.m_byData[1];
          data.m_sDataS2.m_iSADR = data.m_byData[2];
          data.m_sDataS2.m_iFrameControl = data.m_byData[3];
          data.m_sDataS2.m_iDataOffset = 4;
          data.m_sDataS2.m_iDataLen = 8;

          break;
        case 0xDC:
          // This frame has no checksum or end delimiter check; the accepted length is 3 on the
          // Profibus bus types and 5 on others, and only destination and source are read.
          if ( busType == MainDialog.eFieldbusType.Profibus_DP || busType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
                 busType == MainDialog.eFieldbusType.Profibus_Master )
          {
            if ( lLen != 3 )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
          }
          else
          {
            if ( lLen != 5 )
            {
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
              data.m_sDataS2.m_bValid = false;
              return true;
            }
          }

          data.m_sDataS2.m_iDADR = data.m_byData[1];
          data.m_sDataS2.m_iSADR = data.m_byData[2];
          data.m_sDataS2.m_eService = jalreLin.eServiceS2.eToken;

          break;
        case 0xE5:
          // Destination, source and frame control are not set here, so the address and
          // frame-control steps below act on this frame only if those fields already hold
          // non-negative values.
          data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSC;

          break;
        default:
          data.m_eDecodeError = jalreLin.eDecodeError.eWrongStartDelimiter;
          data.m_sDataS2.m_bValid = false;
          return true;
      }

      // Bit 7 of an address byte signals that a SAP byte follows in the data. For example a
      // destination byte 0x83 gives address 3 and a DSAP present; if the first data byte is 0x3D,
      // the DSAP is 0x3D & 0x3F = 61.
      if ( data.m_sDataS2.m_iDADR >= 0 && data.m_sDataS2.m_iSADR >= 0 )
      {
        int iOrigDADR = data.m_sDataS2.m_iDADR;
        int iOrigSADR = data.m_sDataS2.m_iSADR;

        // Both values come from single bytes, so the inner Convert.ToByte calls cannot overflow;
        // the mask removes the SAP flag from the stored address.
        data.m_sDataS2.m_iDADR = Convert.ToByte( Convert.ToByte( data.m_sDataS2.m_iDADR ) & Convert.ToByte( ( 0x7F ) ) );
        data.m_sDataS2.m_iSADR = Convert.ToByte( Convert.ToByte( data.m_sDataS2.m_iSADR ) & Convert.ToByte( ( 0x7F ) ) );

        // Only the two frame types that carry data can hold SAP bytes; the 0xDC frame still gets
        // its addresses masked above.
        if ( 0x68 == data.m_sDataS2.m_iStartDelimiter
                    || 0xA2 == data.m_sDataS2.m_iStartDelimiter )
        {
          Boolean bDSAP = false;
          // A changed value after masking means bit 7 was set, that is, the SAP flag was present.
          if ( data.m_sDataS2.m_iDADR != iOrigDADR )
            bDSAP = true;

          Boolean bSSAP = false;
          if ( data.m_sDataS2.m_iSADR != iOrigSADR )
            bSSAP = true;

          int iSAPExt = 0;

          // The offset test keeps the read inside the buffer when the flag is set but no data byte
          // follows.
          if ( bDSAP == true && lLen > data.m_sDataS2.m_iDataOffset )
          {
            data.m_sDataS2.m_iDSAP = Convert.ToByte( data.m_byData[data.m_sDataS2.m_iDataOffset] & Convert.ToByte( ( 0x3F ) ) ); //save total 6 bit of dsap
            //If bit 7 = 1 then the SSAP/DSAP is extended to the adjacent byte in the direction of the user data.
            if ( Convert.ToByte( data.m_byData[data.m_sDataS2.m_iDataOffset] & Convert.ToByte( ( 0x80 ) ) ) == Convert.ToByte( ( 0x80 ) ) )
              iSAPExt++;

            data.m_sDataS2.m_iDataOffset += 1;
            data.m_sDataS2.m_iDataLen -= 1;
          }

          // The source SAP byte follows the destination SAP byte when both are present, because
          // the offset was advanced past the DSAP first.
          if ( bSSAP == true && lLen > data.m_sDataS2.m_iDataOffset )
          {
            data.m_sDataS2.m_iSSAP = Convert.ToByte( data.m_byData[data.m_sDataS2.m_iDataOffset] & Convert.ToByte( ( 0x3F ) ) ); //save total 6 bit of ssap
            //If bit 7 = 1 then the SSAP/DSAP is extended to the adjacent byte in the direction of the user data.
            if ( Convert.ToByte( data.m_byData[data.m_sDataS2.m_iDataOffset] & Convert.ToByte( ( 0x80 ) ) ) == Convert.ToByte( ( 0x80 ) ) )
              iSAPExt++;

            data.m_sDataS2.m_iDataOffset += 1;
            data.m_sDataS2.m_iDataLen -= 1;
          }

          // Extension bytes are counted but not decoded, and they are skipped only after both SAP
          // bytes. For example a DSAP byte 0xBD gives DSAP 61 with bit 7 set, so the data offset
          // moves from 7 to 8 for the SAP and then to 9 for the extension, and the data length
          // drops by 2.
          data.m_sDataS2.m_iDataOffset += iSAPExt;
          data.m_sDataS2.m_iDataLen -= iSAPExt;
        }
      }

      // Bit 6 (0x40) of the frame control marks a request (eReq); when it is clear the frame is a
      // response (eRes).
      if ( data.m_sDataS2.m_iFrameControl >= 0 )
      {
        if ( Convert.ToByte( Convert.ToByte( data.m_sDataS2.m_iFrameControl ) & Convert.ToByte( 0x40 ) ) == Convert.ToByte( 0x40 ) )
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eReq;
        else
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eRes;

        // In a response the destination is the master, so the master SAP is the DSAP; in a request
        // the source is the master. DecodeSAP gets bIsMaster true for whichever side is the
        // master, because the two sides use different tables.
        if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
        {
          data.m_sDataS2.m_iMasterSAP = data.m_sDataS2.m_iDSAP;
          data.m_sDataS2.m_iSlaveSAP = data.m_sDataS2.m_iSSAP;

          data.m_sDataS2.m_eTargetSAP = DecodeSAP( data.m_sDataS2.m_iDSAP, true );
          data.m_sDataS2.m_eSourceSAP = DecodeSAP( data.m_sDataS2.m_iSSAP, false );
        }
        else
        {
          data.m_sDataS2.m_iMasterSAP = data.m_sDataS2.m_iSSAP;
          data.m_sDataS2.m_iSlaveSAP = data.m_sDataS2.m_iDSAP;

          data.m_sDataS2.m_eSourceSAP = DecodeSAP( data.m_sDataS2.m_iSSAP, true );
          data.m_sDataS2.m_eTargetSAP = DecodeSAP( data.m_sDataS2.m_iDSAP, false );
        }

        //determine Service
        if ( data.m_sDataS2.m_iFrameControl == 0xC0 )
        {
          // A frame control of exactly 0xC0 is taken as eClockValue before the low four bits are
          // looked at; since that branch is separate, it never updates m_eLastFdlService.
          data.m_sDataS2.m_eService = jalreLin.eServiceS2.eClockValue;
        }
        else
        {
          // The low four bits select the service, with separate tables for responses and requests.
          // For example frame control 0x6D has bit 6 set, so it is a request, and its low bits
          // 0x0D give eSRDHigh; frame control 0x08 is a response with low bits 0x08, giving
          // eACKnegDL.
          byte lFc4_0 = Convert.ToByte( Convert.ToByte( data.m_sDataS2.m_iFrameControl ) & Convert.ToByte( 0x0F ) );

          if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
          {
            switch ( lFc4_0 )
            {
              case 0x00:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKpos;
                break;
              case 0x01:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKneg;
                break;
              case 0x02:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegRR;
                break;
              case 0x03:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegRS;
                break;
              case 0x08:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegDL;
                break;
              case 0x09:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegNR;
                break;
              case 0x0A:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegDH;
                break;
              case 0x0C:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegRDL;
                break;
              case 0x0D:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eACKnegRDH;
                break;
              default:
                //last service within token ring
                if ( m_eLastFdlService >= jalreLin.eServiceS2.eUnknown )
                {
                  data.m_sDataS2.m_eService = m_eLastFdlService;
                  break;
                }
                data.m_eDecodeError = jalreLin.eDecodeError.eWrongFunctionCode;
                data.m_sDataS2.m_bValid = false;
                return true;
            }
          }
          else
          {
            // Request codes 0x01, 0x02 and 0x08 are not in this table and fail with
            // eWrongFunctionCode.
            switch ( lFc4_0 )
            {
              case 0x00:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eTimeEvent;
                break;
              case 0x03:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSDALow;
                break;
              case 0x04:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSDNLow;
                break;
              case 0x05:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSDAHigh;
                break;
              case 0x06:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSDNHigh;
                break;
              case 0x07:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eDDB;
                break;
              case 0x09:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eFDLStatus;
                break;
              case 0x0A:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eTE;
                break;
              case 0x0B:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eCE;
                break;
              case 0x0C:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSRDLow;
                break;
              case 0x0D:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eSRDHigh;
                break;
              case 0x0E:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eIdent;
                break;
              case 0x0F:
                data.m_sDataS2.m_eService = jalreLin.eServiceS2.eLSAPStatus;
                break;
              default:
                data.m_eDecodeError = jalreLin.eDecodeError.eWrongFunctionCode;
                data.m_sDataS2.m_bValid = false;
                return true;
            }

            // Only a request with a recognised function code gets here, so m_eLastFdlService
            // always holds a decoded request service.
            m_eLastFdlService = data.m_sDataS2.m_eService;
          }
        }
      }

      // The user data is copied only if it lies entirely inside the buffer. Otherwise m_byData
      // stays null, which the DP layer reports as eWrongDataLength.
      if ( data.m_sDataS2.m_iDataLen > 0 && lLen >= ( data.m_sDataS2.m_iDataOffset + data.m_sDataS2.m_iDataLen ) )
      {
        // The copy starts after any SAP and extension bytes, because those were already removed
        // from the offset and length above.
        data.m_sDataS2.m_byData = new byte[data.m_sDataS2.m_iDataLen];
        Array.Copy( data.m_byData, data.m_sDataS2.m_iDataOffset, data.m_sDataS2.m_byData, 0, data.m_sDataS2.m_iDataLen );
      }

      return true;
    }    //ExtractData_FDL

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private jalreLin.eSAP
      DecodeSAP( int iSAP, Boolean bIsMaster )
    {
      // Master SAPs and slave SAPs use separate tables, so the same number can decode differently.
      // For example, 62 is MS0 on the master side and Chk_Cfg on the slave side.
      if ( bIsMaster )
      {
        // Master SAPs 0, 50, 51, 54 and 62 are named; any other value, including a negative one
        // for an absent SAP, decodes to eUnknown.
        switch ( iSAP )
        {
          case 0:
            return jalreLin.eSAP.eNIL;
          case 50:
            return jalreLin.eSAP.eMS2;
          case 51:
            return jalreLin.eSAP.eMS1;
          case 54:
            return jalreLin.eSAP.eMM;
          case 62:
            return jalreLin.eSAP.eMS0;
          default:
            return jalreLin.eSAP.eUnknown;
        }
      }
      else
      {
        // Every slave SAP from 1 to 48 maps to eServer before the switch runs, so the switch
        // handles only 0 and the values from 49 upward.
        if ( iSAP > 0 && iSAP <= 48 )
          return jalreLin.eSAP.eServer;
        switch ( iSAP )
        {
          case 0:
            return jalreLin.eSAP.eNIL;
          case 49:
            return jalreLin.eSAP.eResourceManager;
          case 50:
            return jalreLin.eSAP.eAlarm;
          case 51:
            return jalreLin.eSAP.eCommunication;
          case 53:
            return jalreLin.eSAP.eExtUserPrm;
          case 55:
            return jalreLin.eSAP.eSetSlaveAdd;
          case 56:
            return jalreLin.eSAP.eRdInp;
          case 57:
            return jalreLin.eSAP.eRdOutp;
          case 58:
            return jalreLin.eSAP.eGlobalControl;
          case 59:
            return jalreLin.eSAP.eGetCfg;
          case 60:
            return jalreLin.eSAP.eSlaveDiagnosis;
          case 61:
            return jalreLin.eSAP.eSetPrm;
          case 62:
            return jalreLin.eSAP.eChkCfg;
          default:
            return jalreLin.eSAP.eUnknown;
        }
      }
    }    //DecodeSAP

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
     ExtractData_DP( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode, Boolean bRecursiveCall )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePB )
        return false;                                //wrong protocol

      // Layer 2 is decoded first; its return value is ignored because false only means it was
      // already decoded, and the layer-2 fields are read either way.
      ExtractLayerData( ref data, 2, busType, bFilterMode );

      // The DP layer has its own decoded flag, so layer 2 can be decoded on its own and DP added
      // later.
      if ( data.m_sDataS2.m_sDataS7.m_bDecoded == true )
        return false;                                //already decoded

      data.m_sDataS2.m_sDataS7.m_bDecoded = true;
      data.m_sDataS2.m_sDataS7.m_bValid = true;

      data.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      // An invalid layer 2 makes DP invalid without setting a DP-specific error code.
      if ( data.m_sDataS2.m_bValid == false )
      {
        data.m_sDataS2.m_sDataS7.m_bValid = false;
        return true;
      }

      if ( data.m_sDataS2.m_byData == null )
      {
        // An empty array replaces null so later readers can use Length without a null check, while
        // the telegram is still reported as eWrongDataLength.
        data.m_sDataS2.m_byData = new byte[0];

        data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataS2.m_sDataS7.m_bValid = false;
        return true;
      }

      //Res (Slave) of Test ping
      if ( data.m_lTelNo > 0 && bRecursiveCall == false && m_lstData_S1.Count > ( data.m_lTelNo - 1 ) &&
                data.m_sDataS2.m_iStartDelimiter == 0xE5 )
      {
        // The referenced telegram is decoded to the DP layer first, with bRecursiveCall true so
        // that decoding it cannot start another lookup. The index stays in range because m_lTelNo
        // is positive and the list has more than m_lTelNo - 1 entries.
        if ( m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_bDecoded == false )
        {
          jalreLin.TelegramData_S1 lData = m_lstData_S1[data.m_lTelNo - 1];
          ExtractData_DP( ref lData, busType, bFilterMode, true );
        }

        // The single-byte acknowledge inherits the referenced telegram's service only for data
        // exchange, ChkCfg, SetPrm and SetPrmExt; any other service falls through to the checks
        // below.
        if ( m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_bDecoded == true &&
                    m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_eService == jalreLin.eServiceS7.eDPV0_DataExchange )
        {
          data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_DataExchange;
          data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          // The 0xE5 frame has no frame control from which layer 2 could set the direction, so it
          // is forced to a response here.
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eRes;
          return true;
        }
        else if ( m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_bDecoded == true &&
                   m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_eService == jalreLin.eServiceS7.eDPV0_ChkCfg )
        {
          data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_ChkCfg;
          data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eRes;
          return true;
        }
        else if ( m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_bDecoded == true &&
            m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_eService == jalreLin.eServiceS7.eDPV0_SetPrm )
        {
          data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetPrm;
          data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eRes;
          return true;
        }
        else if ( m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_bDecoded == true &&
          m_lstData_S1[data.m_lTelNo - 1].m_sDataS2.m_sDataS7.m_eService == jalreLin.eServiceS7.eDPV0_SetPrmExt )
        {
          data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetPrmExt;
          data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          data.m_sDataS2.m_ePRM = jalreLin.ePrmS2.eRes;
          return true;
        }
      }

      //Token Ring Token
      if ( data.m_sDataS2.m_iStartDelimiter == 0x10 &&
               data.m_byData.Length > 3 && data.m_byData[3] == 0x0D )
      {
        data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_FailSafe;
        data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
        return true;
      }

      Boolean bFcbTelegram = false;
      if ( data.m_sDataS2.m_iStartDelimiter == 0x10 && data.m_byData.Length > 3 )
      {
        // The three frame control values share the low bits 0x0D and have bit 6 set, so they are
        // requests that differ only in bits 4 and 5; all three are treated as data exchange
        // candidates below.
        if ( ( data.m_byData[3] == 0x5D ) ||    //slave request
        ( data.m_byData[3] == 0x6D ) ||
        ( data.m_byData[3] == 0x7D ) )
          bFcbTelegram = true;
      }

      // Frames that are neither variable-length nor one of those fixed frames stay valid at DP
      // level but get no service.
      if ( data.m_sDataS2.m_iStartDelimiter != 0x68 && !bFcbTelegram )
        return true;

      // Repeats the master and slave SAP assignment from ExtractData_FDL, based on the direction
      // layer 2 decoded.
      if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
      {
        data.m_sDataS2.m_iMasterSAP = data.m_sDataS2.m_iDSAP;
        data.m_sDataS2.m_iSlaveSAP = data.m_sDataS2.m_iSSAP;
      }
      else
      {
        data.m_sDataS2.m_iMasterSAP = data.m_sDataS2.m_iSSAP;
        data.m_sDataS2.m_iSlaveSAP = data.m_sDataS2.m_iDSAP;
      }

      // A SAP on only one side is eWrongSAP; both absent (negative) leads to the -1 case and both
      // present to the per-SAP cases.
      if ( ( ( data.m_sDataS2.m_iMasterSAP >= 0 ) && ( data.m_sDataS2.m_iSlaveSAP < 0 ) ) ||
           ( ( data.m_sDataS2.m_iMasterSAP < 0 ) && ( data.m_sDataS2.m_iSlaveSAP >= 0 ) ) )
      {
        //error
        data.m_eDecodeError = jalreLin.eDecodeError.eWrongSAP;
        data.m_sDataS2.m_sDataS7.m_bValid = false;
        return true;
      }

      // The master SAP picks the family: -1 (no SAPs) for cyclic services, 50 for the eDPV1_C2
      // services, 51 for the eDPV1 services, 54 for the master-to-master services and 62 for the
      // DPV0 management services.
      switch ( data.m_sDataS2.m_iMasterSAP )
      {
        case -1:
          if ( data.m_sDataS2.m_iSlaveSAP != -1 )
            break;

          // No SAPs, no data and a zero frame control is decoded as eDPV0_SetTimeEvent. Frame control 0x80 is
          // eDPV2_ClockValue. Anything else carrying data (or an FCB telegram) is data exchange, eDPV0_DataExchange.
          if ( data.m_sDataS2.m_byData.Length == 0 && data.m_sDataS2.m_iFrameControl == 0 && !bFcbTelegram )
          {
            data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetTimeEvent;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          }
          else if ( data.m_sDataS2.m_iFrameControl == 0x80 )
          {
            data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV2_ClockValue;
            data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
          }
          else if ( data.m_sDataS2.m_byData.Length > 0 || bFcbTelegram )
          {
            data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_DataExchange;
            data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
          }
          break;

        case 50:
          // Slave SAP 49 with master SAP 50 is decoded by direction alone: a response is
          // eDPV1_C2ResourceManager and a request eDPV1_C2Initiate, and the whole payload is kept.
          if ( data.m_sDataS2.m_iSlaveSAP == 49 )
          {
            if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV1_C2ResourceManager;
            else
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV1_C2Initiate;

            data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
            break;
          }

          // Slave SAPs above 50 leave the DP layer valid but with no service set.
          if ( data.m_sDataS2.m_iSlaveSAP > 50 )
            break;

          // An empty payload on this SAP pair is a poll.
          if ( data.m_sDataS2.m_byData.Length < 1 )
          {
            data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV1_C2Poll;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          }
          else
          {
            // The function number is the first payload byte with bit 7 cleared, and the rest of
            // the payload becomes the DP data. For example a first byte 0xDE gives 0x5E = 94, so
            // the service is eDPV1_C2Read and the DP data starts at the second byte.
            data.m_sDataS2.m_sDataS7.m_iFunctNum = Convert.ToByte( data.m_sDataS2.m_byData[0] ) & Convert.ToByte( ( 0x7F ) );

            jalreLin.eServiceS7 lTmpService = jalreLin.eServiceS7.eUnknown;
            switch ( data.m_sDataS2.m_sDataS7.m_iFunctNum )
            {
              case ( 72 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2Idle;
                break;
              case ( 81 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2DataTransport;
                break;
              case ( 87 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2Initiate;
                break;
              case ( 88 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2Abort;
                break;
              case ( 92 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2AlarmAck;
                break;
              case ( 94 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2Read;
                break;
              case ( 95 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_C2Write;
                break;
              default:
                data.m_eDecodeError = jalreLin.eDecodeError.eWrongDPService;
                data.m_sDataS2.m_sDataS7.m_bValid = false;
                return true;
            }
            if ( jalreLin.eServiceS7.eUnknown == lTmpService )
              break;

            data.m_sDataS2.m_sDataS7.m_eService = lTmpService;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[data.m_sDataS2.m_byData.Length - 1];
            Array.Copy( data.m_sDataS2.m_byData, 1, data.m_sDataS2.m_sDataS7.m_byData, 0, data.m_sDataS2.m_byData.Length - 1 );
          }
          break;

        case 51:
          // Master SAP 51 is accepted with slave SAP 51 or 50; any other slave SAP leaves the
          // service unset.
          if ( ( data.m_sDataS2.m_iSlaveSAP != 51 ) &&
                     ( data.m_sDataS2.m_iSlaveSAP != 50 ) )
          {
            break;
          }

          if ( data.m_sDataS2.m_byData.Length < 1 )
          {
            data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV1_Poll;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
          }
          else
          {
            // Same rule as for master SAP 50: bit 7 is cleared and the remaining payload is kept.
            // For example a first byte 0xD1 gives 0x51 = 81, which is eDPV1_DataTransport.
            data.m_sDataS2.m_sDataS7.m_iFunctNum = Convert.ToByte( data.m_sDataS2.m_byData[0] ) & Convert.ToByte( ( 0x7F ) );

            jalreLin.eServiceS7 lTmpService = jalreLin.eServiceS7.eUnknown;
            switch ( data.m_sDataS2.m_sDataS7.m_iFunctNum )
            {
              case ( 72 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Idle;
                break;
              case ( 81 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_DataTransport;
                break;
              case ( 87 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Initiate;
                break;
              case ( 88 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Abort;
                break;
              case ( 92 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_AlarmAck;
                break;
              case ( 94 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Read;
                break;
              case ( 95 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Write;
                break;
              case ( 209 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_DataTransport;
                break;
              case ( 215 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Initiate;
                break;
              case ( 220 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_AlarmAck;
                break;
              case ( 222 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Read;
                break;
              case ( 223 ):
                lTmpService = jalreLin.eServiceS7.eDPV1_Write;
                break;
              default:
                data.m_eDecodeError = jalreLin.eDecodeError.eWrongDPService;
                data.m_sDataS2.m_sDataS7.m_bValid = false;
                return true;
            }
            if ( jalreLin.eServiceS7.eUnknown == lTmpService )
              break;

            data.m_sDataS2.m_sDataS7.m_eService = lTmpService;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[data.m_sDataS2.m_byData.Length - 1];
            Array.Copy( data.m_sDataS2.m_byData, 1, data.m_sDataS2.m_sDataS7.m_byData, 0, data.m_sDataS2.m_byData.Length - 1 );
          }
          break;

        case 54:
          // The master-to-master services need slave SAP 54 as well and at least one payload byte;
          // otherwise the service stays unset.
          if ( data.m_sDataS2.m_iSlaveSAP != 54 || data.m_sDataS2.m_byData.Length < 1 )
          {
            break;
          }
          else
          {
            // Only the low five bits form the function number here. For example a first byte 0x23
            // gives 3, which is eDownload, and the rest of the payload becomes the DP data.
            data.m_sDataS2.m_sDataS7.m_iFunctNum = Convert.ToByte( data.m_sDataS2.m_byData[0] ) & Convert.ToByte( ( 0x1F ) );

            jalreLin.eServiceS7 lTmpService = jalreLin.eServiceS7.eUnknown;
            switch ( data.m_sDataS2.m_sDataS7.m_iFunctNum )
            {
              case ( 1 ):
                lTmpService = jalreLin.eServiceS7.eGetMasterDiag;
                break;
              case ( 2 ):
                lTmpService = jalreLin.eServiceS7.eStartSeq;
                break;
              case ( 3 ):
                lTmpService = jalreLin.eServiceS7.eDownload;
                break;
              case ( 4 ):
                lTmpService = jalreLin.eServiceS7.eUpload;
                break;
              case ( 5 ):
                lTmpService = jalreLin.eServiceS7.eEndSeq;
                break;
              case ( 6 ):
                lTmpService = jalreLin.eServiceS7.eActParaBct;
                break;
              case ( 7 ):
                lTmpService = jalreLin.eServiceS7.eActParam;
                break;
              default:
                data.m_eDecodeError = jalreLin.eDecodeError.eWrongDPService;
                data.m_sDataS2.m_sDataS7.m_bValid = false;
                return true;

            }
            if ( jalreLin.eServiceS7.eUnknown == lTmpService )
              break;

            data.m_sDataS2.m_sDataS7.m_eService = lTmpService;
            data.m_sDataS2.m_sDataS7.m_byData = new byte[data.m_sDataS2.m_byData.Length - 1];
            Array.Copy( data.m_sDataS2.m_byData, 1, data.m_sDataS2.m_sDataS7.m_byData, 0, data.m_sDataS2.m_byData.Length - 1 );
          }
          break;
        case 62:
          // The slave SAP selects the DPV0 service. The read-input, read-output and diagnosis
          // services get an empty DP payload, while the others pass the layer-2 data through
          // unchanged.
          switch ( data.m_sDataS2.m_iSlaveSAP )
          {
            case 53:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetPrmExt;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            case 55:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetSlaveAdd;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            case 56:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_RDInput;
              data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
              break;
            case 57:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_RDOutput;
              data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
              break;
            case 58:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_GlobalControl;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            case 59:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_GetCfg;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            case 60:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SlaveDiag;
              data.m_sDataS2.m_sDataS7.m_byData = new byte[0] { };
              //remember ident number of the slave
              if ( m_mainDialog != null && m_bOnlineView && data.m_sDataS2.m_byData.Length >= 6 )
              {
                // The ident number is bytes 4 and 5 of the diagnosis data, big-endian, stored
                // under the slave's source address. For example bytes 0x80 and 0x6A store 0x806A;
                // addresses outside 0 to 126 are not stored.
                if ( data.m_sDataS2.m_iSADR >= 0 && data.m_sDataS2.m_iSADR <= 126 )
                {
                  m_mainDialog.m_wIdentNumbers[data.m_sDataS2.m_iSADR] = ( UInt16 ) ( ( data.m_sDataS2.m_byData[4] << 8 ) + data.m_sDataS2.m_byData[5] );
                }
              }
              break;
            case 61:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_SetPrm;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            case 62:
              data.m_sDataS2.m_sDataS7.m_eService = jalreLin.eServiceS7.eDPV0_ChkCfg;
              data.m_sDataS2.m_sDataS7.m_byData = data.m_sDataS2.m_byData;
              break;
            default:
              data.m_eDecodeError = jalreLin.eDecodeError.eWrongDPService;
              data.m_sDataS2.m_sDataS7.m_bValid = false;
              return true;
          }
          break;
        default:
          // Any master SAP not handled above is rejected.
          data.m_eDecodeError = jalreLin.eDecodeError.eWrongSAP;
          data.m_sDataS2.m_sDataS7.m_bValid = false;
          return true;

      }

      return true;
    }    //ExtractData_DP

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
      ExtractData_Appl( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePB )
        return false;

      // Asking for layer 3 through ExtractLayerData decodes layer 2 as well, so all three layers
      // are filled when this one runs.
      ExtractLayerData( ref data, 3, busType, bFilterMode );

      if ( data.m_sDataS2.m_sDataS7.m_sDataS8.m_bDecoded == true )
        return false;  //already decoded

      data.m_sDataS2.m_sDataS7.m_sDataS8.m_bDecoded = true;
      data.m_sDataS2.m_sDataS7.m_sDataS8.m_bValid = true;

      data.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      // An invalid DP layer makes the application layer invalid without an error code of its own.
      if ( data.m_sDataS2.m_sDataS7.m_bValid == false )
      {
        data.m_sDataS2.m_sDataS7.m_sDataS8.m_bValid = false;
        return true;
      }


      if ( data.m_sDataS2.m_sDataS7.m_byData == null )
      {
        data.m_sDataS2.m_sDataS7.m_byData = new byte[0];

        data.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataS2.m_sDataS7.m_sDataS8.m_bValid = false;
        return true;
      }

      // Data exchange and the two read services (inputs, outputs) pass their DP payload through unchanged.
      if ( ( jalreLin.eServiceS7.eDPV0_DataExchange == data.m_sDataS2.m_sDataS7.m_eService ) ||
           ( jalreLin.eServiceS7.eDPV0_RDInput == data.m_sDataS2.m_sDataS7.m_eService ) ||
           ( jalreLin.eServiceS7.eDPV0_RDOutput == data.m_sDataS2.m_sDataS7.m_eService ) )
      {
        // Because the read-input and read-output services get an empty DP payload, their process
        // data is empty too.
        data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eProcess;
        data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = data.m_sDataS2.m_sDataS7.m_byData;
      }
      else if ( ( jalreLin.eServiceS7.eDPV1_Read == data.m_sDataS2.m_sDataS7.m_eService ) || ( jalreLin.eServiceS7.eDPV1_C2Read == data.m_sDataS2.m_sDataS7.m_eService ) )
      {
        // For responses, bit 7 of the first layer-2 data byte tells a positive reply from a
        // negative one. The DP layer removed that bit from the function number, so it is read from
        // the layer-2 data instead: 0x5E is a positive read and 0xDE a negative one.
        if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
        {
          if ( ( data.m_sDataS2.m_byData[0] & Convert.ToByte( ( 0x80 ) ) ) == 0 ) //Read/Read local
          {
            // A positive read reply holds slot, index and a length byte, then the data; the length
            // is clamped to the bytes actually present. For example DP data 01 05 04 AA BB gives
            // slot 1 and index 5, and since only 2 bytes follow instead of 4, the data is AA BB.
            if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 3 )
            {
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eParamRead;
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot = data.m_sDataS2.m_sDataS7.m_byData[0];
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex = data.m_sDataS2.m_sDataS7.m_byData[1];

              Int32 lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData[2];
              if ( lTmpDataLen > ( data.m_sDataS2.m_sDataS7.m_byData.Length - 3 ) )
                lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData.Length - 3;

              data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[lTmpDataLen];
              Array.Copy( data.m_sDataS2.m_sDataS7.m_byData, 3, data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData, 0, lTmpDataLen );
            }
          }
          else  //negative ack
          {
            // A negative reply keeps its first three bytes as the error data.
            if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 3 )
            {
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eError;
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[3];
              Array.Copy( data.m_sDataS2.m_sDataS7.m_byData, data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData, 3 );
            }
          }
        }
        else
        {
          // A read request carries only slot and index here; any further bytes are not copied, and
          // the application data is empty.
          if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 2 )
          {
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eParamRead;
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot = data.m_sDataS2.m_sDataS7.m_byData[0];
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex = data.m_sDataS2.m_sDataS7.m_byData[1];
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[0] { };
          }
        }
      }
      else if ( ( jalreLin.eServiceS7.eDPV1_Write == data.m_sDataS2.m_sDataS7.m_eService ) ||
           ( jalreLin.eServiceS7.eDPV1_C2Write == data.m_sDataS2.m_sDataS7.m_eService ) )
      {
        if ( jalreLin.ePrmS2.eRes == data.m_sDataS2.m_ePRM )
        {
          // A positive write reply carries slot and index only; no application data is copied for
          // it.
          if ( ( data.m_sDataS2.m_byData[0] & Convert.ToByte( ( 0x80 ) ) ) == 0 ) //Write/Write local
          {
            if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 2 )
            {
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eParamWrite;
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot = data.m_sDataS2.m_sDataS7.m_byData[0];
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex = data.m_sDataS2.m_sDataS7.m_byData[1];
            }
          }
          else  //negative ack
          {
            if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 3 )
            {
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eError;
              data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[3];
              Array.Copy( data.m_sDataS2.m_sDataS7.m_byData, data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData, 3 );
            }
          }
        }
        else //Write
        {
          // A write request uses the same slot, index, length and clamping rules as a positive
          // read reply.
          if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 3 )
          {
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eParamWrite;
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot = data.m_sDataS2.m_sDataS7.m_byData[0];
            data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex = data.m_sDataS2.m_sDataS7.m_byData[1];

            Int32 lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData[2];
            if ( lTmpDataLen > ( data.m_sDataS2.m_sDataS7.m_byData.Length - 3 ) )
              lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData.Length - 3;

            data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[lTmpDataLen];
            Array.Copy( data.m_sDataS2.m_sDataS7.m_byData, 3, data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData, 0, lTmpDataLen );
          }
        }
      }
      else if ( jalreLin.eServiceS7.eDPV1_DataTransport == data.m_sDataS2.m_sDataS7.m_eService )
      {
        // Data transport uses the same slot, index and length layout and is reported as eParam;
        // shorter payloads leave the service unset.
        if ( data.m_sDataS2.m_sDataS7.m_byData.Length >= 3 ) //Diag-Alarm
        {
          data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService = jalreLin.eServiceS8.eParam;
          data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot = data.m_sDataS2.m_sDataS7.m_byData[0];
          data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex = data.m_sDataS2.m_sDataS7.m_byData[1];

          Int32 lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData[2];
          if ( lTmpDataLen > ( data.m_sDataS2.m_sDataS7.m_byData.Length - 3 ) )
            lTmpDataLen = data.m_sDataS2.m_sDataS7.m_byData.Length - 3;

          data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData = new byte[lTmpDataLen];
          Array.Copy( data.m_sDataS2.m_sDataS7.m_byData, 3, data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData, 0, lTmpDataLen );
        }
      }

      // Services not named above (idle, initiate, abort, polls and the DPV0 management services)
      // leave the application layer valid but with no service set.
      return true;
    }    //ExtractData_Appl

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
   ExtractData_FF_DLL( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.eFF )
        return false;                         //wrong protocol
      // Unlike the upper layers, this decoder does not call ExtractLayerData; it works only on the
      // raw buffer and the handler's shared FF state.
      if ( data.m_sDataDLL.m_bDecoded == true )
        return false;       //already decoded

      data.m_sDataDLL.m_bDecoded = true;
      data.m_sDataDLL.m_bValid = true;

      // Zero stands for "no known connection format" in the parameter-length rules below.
      data.m_sDataDLL.m_byConnFormat = 0;

      data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      // Stays null unless a parameter block of the expected length fits in the buffer.
      data.m_sDataDLL.m_byParam = null;                    //FMS PI

      data.m_sDataDLL.m_byData = new byte[0];         //no data

      data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eUnknown;

      if ( data.m_byData == null )
      {
        data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataDLL.m_bValid = false;
        return true;
      }

      int lLen = data.m_byData.Length;
      int lFormat, lPri;
      Boolean lSAM;

      //first 2 bytes DLL
      if ( lLen < 3 )
        return true;

      // The first byte is the frame control: the high four bits select the class group, bit 3 the
      // address format and the low two bits the priority.
      int lTmpTelClass = Convert.ToByte( data.m_byData[0] );

      // For example 0xF8 gives group 15, format 1 and priority 0, which selects eEC1 with 4-byte
      // addresses; with format 0 each address is 2 bytes.
      lFormat = Convert.ToByte( ( lTmpTelClass & Convert.ToByte( ( 0x08 ) ) ) >> 3 ); //Format Bit
      lPri = Convert.ToByte( lTmpTelClass & Convert.ToByte( ( 0x03 ) ) ); //Priority bits
      data.m_sDataDLL.m_ePriority = ( jalreLin.eFF_Priority ) lPri;

      // An offset of -1 means the class has no such field; the copies below run only for positive
      // offsets.
      int lDADDR_Start = -1;
      int lSADDR_Start = -1;
      int lSADDR2_Start = -1;
      int lDataStart = -1;
      int lAddrLen = 2;
      if ( lFormat == 0x01 )
        lAddrLen = 4;
      int lPar_Len = 0;

      switch ( ( data.m_byData[0] >> 4 ) )
      {
        // Groups 0, 1 and 2 overwrite the priority with eNL after picking the class, because their
        // low bits were used to select the class instead.
        case 0:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCT;
            lDADDR_Start = 1;
            // These classes carry a single one-byte address, so the format bit does not apply to
            // them.
            lAddrLen = 1;
            lPar_Len = 0;
          }
          else if ( lPri == 0x01 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.ePR;
            lSADDR_Start = 1;
            lAddrLen = 1;
            lPar_Len = 0;
          }
          else if ( lPri == 0x02 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eTL;
            lDADDR_Start = 1;
            lAddrLen = 1;
            lDataStart = 2;
            lPar_Len = 0;
          }
          else
          {
            // Priority 3 in group 0, priority 1 in group 2 and any group not handled by this
            // switch are reported as eFFWrongFrameControl.
            data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFrameControl;
            data.m_sDataDLL.m_bValid = false;
            return true;
          }
          data.m_sDataDLL.m_ePriority = jalreLin.eFF_Priority.eNL;
          break;
        case 1:
          if ( lPri == 0x01 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eTD;
            lSADDR_Start = 1;
            lAddrLen = 1;
            lDataStart = 2;
            // The eTD class reserves 20 parameter bytes ahead of its data.
            lPar_Len = 20;
          }
          else if ( lPri == 0x02 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRT;
            lDataStart = 1;
            lPar_Len = 0;
          }
          else if ( lPri == 0x03 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eSR;
            lSADDR_Start = 1;
            lAddrLen = 1;
            lDataStart = 2;
            lPar_Len = 1;
          }
          else
          {
            // Priority 0 in group 1 is eWK, with no address, parameter or data offsets.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eWK;
            lPar_Len = 0;
          }
          data.m_sDataDLL.m_ePriority = jalreLin.eFF_Priority.eNL;
          break;
        case 2:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRI;
            lDataStart = 1;
            lPar_Len = 2;
          }
          else if ( lPri == 0x02 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.ePN;
            lDADDR_Start = 1;
            lAddrLen = 1;
            lDataStart = 2;
            lPar_Len = 6;
          }
          else if ( lPri == 0x03 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCL;
            lPar_Len = 0;
            lDataStart = 1;
          }
          else
          {
            data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFrameControl;
            data.m_sDataDLL.m_bValid = false;
            return true;
          }
          data.m_sDataDLL.m_ePriority = jalreLin.eFF_Priority.eNL;
          break;
        case 3:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eIDLE;
            lPar_Len = 0;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.ePT;
            lDADDR_Start = 1;
            lAddrLen = 1;
            lDataStart = 2;
            lPar_Len = 2;
          }
          break;
        case 5:
          if ( lPri == 0x00 )
          {
            // eDT5 has no address fields of its own; its source address is taken from the stored
            // state further down.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDT5;
            lDataStart = 1;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDT3;
            // Classes with one address put the data right after it: at 5 with 4-byte addresses and
            // at 3 with 2-byte addresses.
            if ( lFormat == 0x01 )
            {
              lSADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lSADDR_Start = 1;
              lDataStart = 3;
            }
          }

          break;
        case 6:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDC2;
            if ( lFormat == 0x01 )
            {
              lSADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lSADDR_Start = 1;
              lDataStart = 3;
            }
            lPar_Len = 2;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRC2;
            if ( lFormat == 0x01 )
            {
              lSADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lSADDR_Start = 1;
              lDataStart = 3;
            }
            lPar_Len = 4;
          }
          break;
        case 7:
          if ( lPri == 0x00 )
          {
            // Classes with destination and source place them back to back starting at 1, with the
            // data after both: 1, 5, 9 with 4-byte addresses, or 1, 3, 5 with 2-byte ones.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDC1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
            lPar_Len = 2;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRC1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
            lPar_Len = 4;
          }
          break;
        case 8:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eES;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lDADDR_Start = 1;
              lDataStart = 3;
            }
            lPar_Len = 2;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCA2;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lDADDR_Start = 1;
              lDataStart = 3;
            }
          }
          break;
        case 9:
          if ( lPri == 0x00 )
          {
            // eDT4 has no address fields of its own; its destination address is taken from the
            // stored state further down.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDT4;
            lDataStart = 1;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDT2;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lDataStart = 5;
            }
            else
            {
              lDADDR_Start = 1;
              lDataStart = 3;
            }
          }
          break;
        case 10:
          data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCD1;
          if ( lFormat == 0x01 )
          {
            lDADDR_Start = 1;
            lDataStart = 5;
          }
          else
          {
            lDADDR_Start = 1;
            lDataStart = 3;
          }

          break;
        case 11:
          data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCD2;
          if ( lFormat == 0x01 )
          {
            lDADDR_Start = 1;
            lDataStart = 5;
          }
          else
          {
            lDADDR_Start = 1;
            lDataStart = 3;
          }
          break;
        case 12:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRQ;
            lDADDR_Start = 1;
            lSADDR_Start = 3;
            // eRQ uses the 2-byte address offsets whatever the format bit says.
            lDataStart = 5;
            lPar_Len = 3;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eCA1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
          }
          break;
        case 13:
          if ( lPri == 0x00 )
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eRR;
            lDADDR_Start = 1;
            lSADDR_Start = 3;
            lDataStart = 5;
            lPar_Len = 10;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eDT1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
          }
          break;
        case 14:
          if ( lPri == 0x00 )
          {
            // eEC2 carries two source addresses and no destination.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eEC2;
            if ( lFormat == 0x01 )
            {
              lSADDR_Start = 1;
              lSADDR2_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lSADDR_Start = 1;
              lSADDR2_Start = 3;
              lDataStart = 5;
            }
            lPar_Len = 14;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eED2;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
          }
          break;
        case 15:
          if ( lPri == 0x00 )
          {
            // eEC1 carries a destination and two source addresses, so its data starts at 13 with
            // 4-byte addresses and at 7 with 2-byte ones.
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eEC1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lSADDR2_Start = 9;
              lDataStart = 13;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lSADDR2_Start = 5;
              lDataStart = 7;
            }
            lPar_Len = 14;
          }
          else
          {
            data.m_sDataDLL.m_eClass = jalreLin.eFF_DllClass.eED1;
            if ( lFormat == 0x01 )
            {
              lDADDR_Start = 1;
              lSADDR_Start = 5;
              lDataStart = 9;
            }
            else
            {
              lDADDR_Start = 1;
              lSADDR_Start = 3;
              lDataStart = 5;
            }
          }
          break;
        default:
          //no class match found
          data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFrameControl;
          data.m_sDataDLL.m_bValid = false;
          return true;
      }

      // An address is copied only if it ends at or before lLen - 2. For example eDT1 with format 0
      // in a 10-byte buffer gives 8 usable bytes: the destination at 1 to 2 ends at 3 and the
      // source at 3 to 4 ends at 5, so both are copied.
      if ( lDADDR_Start > 0 && lLen - 2 >= ( lDADDR_Start + lAddrLen ) )
      {
        data.m_sDataDLL.m_byDAddr = new byte[lAddrLen];
        Array.Copy( data.m_byData, lDADDR_Start, data.m_sDataDLL.m_byDAddr, 0, lAddrLen );
      }

      if ( lSADDR_Start > 0 && lLen - 2 >= ( lSADDR_Start + lAddrLen ) )
      {
        data.m_sDataDLL.m_bySAddr1 = new byte[lAddrLen];
        Array.Copy( data.m_byData, lSADDR_Start, data.m_sDataDLL.m_bySAddr1, 0, lAddrLen );
      }

      if ( lSADDR2_Start > 0 && lLen - 2 >= ( lSADDR2_Start + lAddrLen ) )
      {
        data.m_sDataDLL.m_bySAddr2 = new byte[lAddrLen];
        Array.Copy( data.m_byData, lSADDR2_Start, data.m_sDataDLL.m_bySAddr2, 0, lAddrLen );
      }

      // These six classes refresh the stored addresses; each copy is a new array so the stored
      // state does not share storage with this telegram.
      if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eED2 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCD1 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eED1 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCD2 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCA1 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCA2
         )
      {
        m_byLastFFDAddress = null;
        if ( data.m_sDataDLL.m_byDAddr != null )
        {
          m_byLastFFDAddress = new byte[data.m_sDataDLL.m_byDAddr.Length];
          Array.Copy( data.m_sDataDLL.m_byDAddr, m_byLastFFDAddress, data.m_sDataDLL.m_byDAddr.Length );
        }

        m_byLastFFSAddress = null;
        if ( data.m_sDataDLL.m_bySAddr1 != null )
        {
          m_byLastFFSAddress = new byte[data.m_sDataDLL.m_bySAddr1.Length];
          Array.Copy( data.m_sDataDLL.m_bySAddr1, m_byLastFFSAddress, data.m_sDataDLL.m_bySAddr1.Length );
        }
      }

      //zero address cases
      if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT4 ||
     data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eSR )
      {
        // The class has no destination field, so one is filled from the stored state; with nothing
        // stored it stays null.
        data.m_sDataDLL.m_byDAddr = null;
        if ( m_byLastFFDAddress != null )
        {
          data.m_sDataDLL.m_byDAddr = new byte[m_byLastFFDAddress.Length];
          Array.Copy( m_byLastFFDAddress, data.m_sDataDLL.m_byDAddr, m_byLastFFDAddress.Length );
        }
      }

      if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT5 )
      {
        // Same borrowing for the source address of eDT5.
        data.m_sDataDLL.m_bySAddr1 = null;
        if ( m_byLastFFSAddress != null )
        {
          data.m_sDataDLL.m_bySAddr1 = new byte[m_byLastFFSAddress.Length];
          Array.Copy( m_byLastFFSAddress, data.m_sDataDLL.m_bySAddr1, m_byLastFFSAddress.Length );
        }
      }


      //SAPs
      int sap_sd = -1;
      // The SAP pairs are the last two bytes of each address: for 2-byte addresses the whole
      // address, for 4-byte ones bytes 2 and 3. They stay -1 unless both addresses exist and are
      // longer than one byte. For example destination 01 00 gives sap_sd 1 and sap_da 0.
      int sap_da = -1;
      int sap_sa = -1;
      int sap_sa_2 = -1;
      if ( data.m_sDataDLL.m_byDAddr != null && data.m_sDataDLL.m_bySAddr1 != null && data.m_sDataDLL.m_byDAddr.Length > 1 && data.m_sDataDLL.m_bySAddr1.Length > 1 )
      {
        sap_sd = data.m_sDataDLL.m_byDAddr[data.m_sDataDLL.m_byDAddr.Length - 2];
        sap_da = data.m_sDataDLL.m_byDAddr[data.m_sDataDLL.m_byDAddr.Length - 1];
        sap_sa = data.m_sDataDLL.m_bySAddr1[data.m_sDataDLL.m_bySAddr1.Length - 2];
        sap_sa_2 = data.m_sDataDLL.m_bySAddr1[data.m_sDataDLL.m_bySAddr1.Length - 1];
      }

      //connection detection and parameter fetch
      if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eED2 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCD1 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eED1 ||
        data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCD2 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCA1 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCA2 ||
        data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT1 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT2 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT3 ||
        data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT4 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT5 )
      {

        // A SAP below 32 on either side, with no known connection for the key, is treated as a SAM
        // telegram with a one-byte parameter block. eDT1, eDT4 and eDT5 get none.
        lSAM = false;
        // All four SAP values must be set, so the SAM rule applies only when both addresses are
        // multi-byte.
        if ( ( sap_sd >= 0 ) && ( sap_da >= 0 ) && ( sap_sa >= 0 ) && ( sap_sa_2 >= 0 ) )
        {
          if ( ( sap_da < 32 ) || ( sap_sa_2 < 32 ) )
          {
            lSAM = true;
            // A key already recorded in m_dicFFConnections means the connection is known, which
            // overrides the SAM assumption.
            UInt32 lTmpKey = data.m_sDataDLL.GetAddressKey();
            if ( m_dicFFConnections.ContainsKey( lTmpKey ) )
            {
              lSAM = false;
            }
          }
        }

        if ( lSAM == true )
        {
          lPar_Len = 1;
          if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT1 || data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT4 ||
          data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT5 )
          {
            lPar_Len = 0;
          }

        }
        else
        {
          //remember last connection
          UInt32 lTmpUint32 = data.m_sDataDLL.GetAddressKey();
          // Only the format byte of the stored entry is read here; the publisher-dynamic flag is
          // not used for sizing.
          if ( m_dicFFConnections.ContainsKey( lTmpUint32 ) )
          {
            data.m_sDataDLL.m_byConnFormat = m_dicFFConnections[lTmpUint32].Key;
          }

          // Without a known format, eDT1 gets no parameter block and the other listed classes get
          // one byte.
          if ( data.m_sDataDLL.m_byConnFormat == 0 )
          {
            if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eDT1 )
            {
              lPar_Len = 0;
            }
            else
            {
              lPar_Len = 1;
            }
          }
          else
          {
            // Bits 5 to 7 of the format byte give an id that sets a base length, and bits 0 and 1
            // add to it. For example 0x45 gives id 2, base 3, and format 1 adds 2, so the block is
            // 5 bytes; ids 0 and 3 give a base of 0.
            int lTmpId = ( data.m_sDataDLL.m_byConnFormat & 0xE0 ) >> 5;
            int lTmpFormat = ( data.m_sDataDLL.m_byConnFormat & 0x03 );

            lPar_Len = 0;
            switch ( lTmpId )
            {
              case 0:
                lPar_Len = 0;
                break;
              case 1:
                lPar_Len = 1;
                break;
              case 2:
                lPar_Len = 3;
                break;
              case 4:
                lPar_Len = 2;
                break;
              case 5:
                lPar_Len = 1;
                break;
              case 6:
                lPar_Len = 2;
                break;
              case 7:
                lPar_Len = 1;
                break;
            }
            switch ( lTmpFormat )
            {
              case 0:
                lPar_Len = lPar_Len;
                break;
              case 1:
                lPar_Len += 2;
                break;
              case 2:
                lPar_Len += 3;
                break;
              case 3:
                lPar_Len += 6;
                break;
            }
          }
        }
      }

      // The block is taken at the data start only if it fits entirely before the last two bytes;
      // otherwise m_byParam stays null and later code treats the telegram as having no parameters.
      if ( lDataStart > 0 && lPar_Len > 0 && lLen - 2 >= ( lDataStart + lPar_Len ) )
      {
        data.m_sDataDLL.m_byParam = new byte[lPar_Len];
        Array.Copy( data.m_byData, lDataStart, data.m_sDataDLL.m_byParam, 0, lPar_Len );
      }

      if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eEC1 ||
           data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eEC2
         )
      {
        // Only eEC1 and eEC2 telegrams record connection formats, and only if at least 8 parameter
        // bytes were copied.
        UInt32 lTmpAddressKey = data.m_sDataDLL.GetAddressKey();

        //try to fetch received connection format 
        if ( data.m_sDataDLL.m_byParam != null && data.m_sDataDLL.m_byParam.Length >= 8 )
        {
          // A new key starts with the publisher-dynamic flag true; an existing entry keeps its
          // flag while its format byte is replaced.
          Boolean lTmpPublisherDynamic = true;

          if ( m_dicFFConnections.ContainsKey( lTmpAddressKey ) )
          {
            lTmpPublisherDynamic = m_dicFFConnections[lTmpAddressKey].Value;
            m_dicFFConnections.Remove( lTmpAddressKey );
          }

          // Setting bits 3 and 4 leaves the id and format bits unchanged but makes the stored byte
          // non-zero, so it is never read back as "no known format". For example parameter byte
          // 0x41 is stored as 0x59, which later gives id 2 plus format 1, a 5-byte block.
          Byte lTmpConnFormat = Convert.ToByte( data.m_sDataDLL.m_byParam[7] | Convert.ToByte( ( 0x0018 ) ) );
          KeyValuePair<Byte, Boolean> lTmpKeyValuePair = new KeyValuePair<Byte, Boolean>( lTmpConnFormat, lTmpPublisherDynamic );

          // Remove followed by Add makes this an overwrite, because Dictionary.Add throws on an
          // existing key.
          m_dicFFConnections.Add( lTmpAddressKey, lTmpKeyValuePair );

        }
      }

      // The data is everything after the data start and the parameter block up to the last two
      // bytes; the strict comparison keeps the empty array when nothing remains. For example eDT1
      // with data start 5, no parameter block and a 12-byte buffer gives 12 - 2 - 5 = 5 data
      // bytes.
      if ( lDataStart + lPar_Len > 0 && lLen - 2 > ( lDataStart + lPar_Len ) )
      {
        data.m_sDataDLL.m_byData = new byte[lLen - 2 - lDataStart - lPar_Len];
        Array.Copy( data.m_byData, lDataStart + lPar_Len, data.m_sDataDLL.m_byData, 0, lLen - 2 - lDataStart - lPar_Len );
      }


      //remember request service flag, so following OPT calls can refer to the right service
      Boolean lRqService = false;
      // A request service is recognised by listed SAP pairs on either the destination or the
      // source address.
      if ( ( sap_sd == 0x01 && sap_da == 0x00 )
        || ( sap_sd == 0x01 && sap_da == 0x01 )
        || ( sap_sd == 0x01 && sap_da == 0x02 )
        || ( sap_sd == 0x04 && sap_da == 0x00 )
        || ( sap_sa == 0x01 && sap_sa_2 == 0x00 )
        || ( sap_sa == 0x01 && sap_sa_2 == 0x01 )
        || ( sap_sa == 0x01 && sap_sa_2 == 0x02 )
        || ( sap_sa == 0x04 && sap_sa_2 == 0x00 )
      )
      {
        lRqService = true;
      }

      //not immediate obvious, so do same assumptions for firther guessing
      if ( lRqService == false )
      {
        if ( data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eCL ||
             data.m_sDataDLL.m_eClass == jalreLin.eFF_DllClass.eTL
           )
        {
          lRqService = true;
        }
      }


      // The first data byte selects the DLL service, either from ranges of eight values or from
      // single codes; a byte that matches none leaves m_eService as it was. ExtractData_FF_FMS
      // later treats any service other than eUnknown as a sign that the telegram is not an FMS
      // message.
      if ( lRqService == true && data.m_sDataDLL.m_byData != null && data.m_sDataDLL.m_byData.Length > 0 )
      {
          if (data.m_sDataDLL.m_byData[0] >= 0x00 && data.m_sDataDLL.m_byData[0] <= 0x07) //FREEZE_OP
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eProbeResponse;
        else if (data.m_sDataDLL.m_byData[0] >= 0x08 && data.m_sDataDLL.m_byData[0] <= 0x0f)  //PLAY_OP
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eNodeActivation;
        else if (data.m_sDataDLL.m_byData[0] == 0xF0)   //FAULT_FREEZE
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLASDataBaseStatus;
        else if (data.m_sDataDLL.m_byData[0] == 0xF1)   //FAULT_PLAY
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLiveListChange;
        else if (data.m_sDataDLL.m_byData[0] == 0xF2)   //FAULT_UNFREEZE
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLiveListRequest;
        else if (data.m_sDataDLL.m_byData[0] == 0xF3)   //FAULT_UNPLAY
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLiveListDetail;
        else if (data.m_sDataDLL.m_byData[0] == 0xEC)   //FAULT_STATE
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eDLConformanceQuery;
        else if (data.m_sDataDLL.m_byData[0] >= 0x20 && data.m_sDataDLL.m_byData[0] <= 0x27)    //WRITE_OP
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eDLConformanceReply;
        else if (data.m_sDataDLL.m_byData[0] == 0xED)   //FAULT_WRITE
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLinkBasicParametersRequest;
        else if (data.m_sDataDLL.m_byData[0] >= 0x28 && data.m_sDataDLL.m_byData[0] <= 0x2f)    //INFO
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLinkBasicParametersReply;
        else if (data.m_sDataDLL.m_byData[0] == 0xEE)    //FAULT_INFO
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLinkMasterParametersRequest;
        else if (data.m_sDataDLL.m_byData[0] >= 0x30 && data.m_sDataDLL.m_byData[0] <= 0x37)   //INITIATE_P
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eLinkMasterParametersReply;
        else if (data.m_sDataDLL.m_byData[0] == 0xEF)   //FAULT_INITIATE_P
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eTokenHoldTimeRequest;
        else if (data.m_sDataDLL.m_byData[0] >= 0x38 && data.m_sDataDLL.m_byData[0] <= 0x3f)   //INITIATE_S
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eTokenHoldTimeArray;
        else if (data.m_sDataDLL.m_byData[0] == 0xF8)   //FAULT_INITIATE_S
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eFdcDleHasAwakened;
        else if (data.m_sDataDLL.m_byData[0] == 0xF9)   //TERMINATE_P_PULL
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eFdcDleMayGoToSleepNotification;
        else if (data.m_sDataDLL.m_byData[0] == 0xFA)   //FAULT_TERMINATE_P_PULL
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eFdcDleMayGoToSleepAcknowledge;
        else if (data.m_sDataDLL.m_byData[0] == 0xF4)   //TERMINATE_P
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eRelinquishLASRoleRequest;
        else if (data.m_sDataDLL.m_byData[0] == 0xF5)   //TERMINATE_S
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAcceptLASRoleRequest;
        else if (data.m_sDataDLL.m_byData[0] == 0xF6)   //FAULT_TERMINATE_P
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAcceptLASRoleReply;
        else if (data.m_sDataDLL.m_byData[0] >= 0x60 && data.m_sDataDLL.m_byData[0] <= 0x67)  //INDICATION_SUBSCRIBER
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eScheduleRequest;
        else if (data.m_sDataDLL.m_byData[0] >= 0x68 && data.m_sDataDLL.m_byData[0] <= 0x6F)  //INITIATE_P_D
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eSchedulingCompleted;
        else if (data.m_sDataDLL.m_byData[0] == 0xFC)  //FAULT_INITIATE_P_D
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eCancelSchedule;
        else if (data.m_sDataDLL.m_byData[0] == 0xFD)   //FAULT_DATA_PUB /SUB
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eScheduleCancelled;
        else if( data.m_sDataDLL.m_byData[0] == 0xFE )   //FAULT_ITEM_PUB / SUB
        {
          // For these two codes, bit 3 of the second byte chooses between two services; a single
          // data byte sets no service.
          if( data.m_sDataDLL.m_byData.Length > 1 )
          {
            if( ( data.m_sDataDLL.m_byData[1] & 0x08 ) == 0 )
              data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eScheduleSummary;
            else
              data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eSequenceSubSchedule;
          }
        }
        else if( data.m_sDataDLL.m_byData[0] == 0xFF)  //FAULT_LSAP_PUB /SUB
        {
          if (data.m_sDataDLL.m_byData.Length > 1)
          {
            if((data.m_sDataDLL.m_byData[1] & 0x08) == 0)
              data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eScheduleSummaryRequest;
            else
              data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eSubscheduleRequest;
          }
        }
        else if( data.m_sDataDLL.m_byData[0] >= 0x40 && data.m_sDataDLL.m_byData[0] <= 0x47)  //GET_OD
        {
          data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAddressQuery;

          // When the second byte is 0x01 and at least 6 bytes are present, bytes 2 to 5 form a
          // big-endian index that is remembered. For example 00 00 12 34 stores 0x1234.
          if( data.m_sDataDLL.m_byData.Length > 5 )
          {
            if( data.m_sDataDLL.m_byData[1] == 0x01 )
            {
              //Save Index for future check
              Int64 lTmpIndex = 0x1000000 * data.m_sDataDLL.m_byData[2] + 0x10000 * data.m_sDataDLL.m_byData[3] + 0x100 * data.m_sDataDLL.m_byData[4] + (data.m_sDataDLL.m_byData[5]);
              if(!m_lstDllAddressQueryAdditionals.Contains( lTmpIndex ) )
                m_lstDllAddressQueryAdditionals.Add( lTmpIndex );
            }
          }
        }
        else if( (data.m_sDataDLL.m_byData[0] >= 0x48) && (data.m_sDataDLL.m_byData[0] <= 0x4F))  //FetDLL_GETOD_Response
        {
            Boolean lValid = false;

            // The response's index is built from the same bytes in the same way as the request's,
            // so a request and its response produce equal values.
            if (data.m_sDataDLL.m_byData.Length > 5)
            {
                Int64 lTmpIndex = 0x1000000 * data.m_sDataDLL.m_byData[2] + 0x10000 * data.m_sDataDLL.m_byData[3] + 0x100 * data.m_sDataDLL.m_byData[4] + (data.m_sDataDLL.m_byData[5]);
                if (m_lstDllAddressQueryAdditionals.Contains(lTmpIndex))
                {
                    lValid = true;
                    m_lstDllAddressQueryAdditionals.Remove(lTmpIndex);
                }
            }

            // A response without a matching pending index, including one shorter than 6 bytes, is
            // reported as eAddressReportAdditional.
            if (lValid == true)
            {
                data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAddressReport;
            }
            else
            {
                data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAddressReportAdditional;
            }
        }
        else if ((data.m_sDataDLL.m_byData[0] >= 0x50) && (data.m_sDataDLL.m_byData[0] <= 0x57))  //DL_Connect_R
        {
            data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAddressListQuery;
        }
        else if ((data.m_sDataDLL.m_byData[0] >= 0x58) && (data.m_sDataDLL.m_byData[0] <= 0x5F))  //DL_DISCONNECT
        {
            data.m_sDataDLL.m_eService = jalreLin.eFF_DllService.eAddressListReply;
        }
      }
      return true;
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
     ExtractData_FF_FMS( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.eFF )
        return false;                         //wrong protocol

      // Layer 2 is decoded first; its false return for "already decoded" is ignored.
      ExtractLayerData( ref data, 2, busType, bFilterMode );

      if ( data.m_sDataDLL.m_sDataFMS.m_bDecoded == true )
        return false;       //already decoded

      data.m_sDataDLL.m_sDataFMS.m_bDecoded = true;
      data.m_sDataDLL.m_sDataFMS.m_bValid = true;

      data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eNoError;
      data.m_sDataDLL.m_sDataFMS.m_byData = new byte[0];    //no data

      // The three service fields are reset so that an early return leaves them as eUnknown.
      data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eUnknown;
      data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eUnknown;
      data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eUnknown;

      if ( data.m_sDataDLL.m_bValid == false )
      {
        data.m_sDataDLL.m_sDataFMS.m_bValid = false;
        return true;
      }

      if ( data.m_sDataDLL.m_byData == null || data.m_sDataDLL.m_byData.Length == 0 )
      {
        // An empty DLL payload makes FMS invalid without an error code.
        data.m_sDataDLL.m_byData = new byte[0];

        data.m_sDataDLL.m_sDataFMS.m_bValid = false;
        return true;
      }

      //FMS not included
      if ( ( data.m_sDataDLL.m_eClass != jalreLin.eFF_DllClass.eDT1 ) &&
           ( data.m_sDataDLL.m_eClass != jalreLin.eFF_DllClass.eDT2 ) &&
           ( data.m_sDataDLL.m_eClass != jalreLin.eFF_DllClass.eDT3 ) &&
           ( data.m_sDataDLL.m_eClass != jalreLin.eFF_DllClass.eDT4 ) &&
           ( data.m_sDataDLL.m_eClass != jalreLin.eFF_DllClass.eDT5 ) )
      {
        // Only the eDT classes can carry an FMS message; other classes are invalid at this layer
        // without an error code.
        data.m_sDataDLL.m_sDataFMS.m_byData = new byte[0];

        data.m_sDataDLL.m_sDataFMS.m_bValid = false;
        return true;
      }

      //Not FMS
      if ( data.m_sDataDLL.m_eService != jalreLin.eFF_DllService.eUnknown )
      {
        data.m_sDataDLL.m_sDataFMS.m_byData = new byte[0];

        data.m_sDataDLL.m_sDataFMS.m_bValid = false;
        return true;
      }

      int lLen_FAS;

      // The first byte is the FAS service: values 0 to 5, 7 and 130 are recognised, and any other
      // value makes the layer invalid without an error code.
      switch ( data.m_sDataDLL.m_byData[0] )
      {
        case ( 0 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eASC_REQ;
          break;
        case ( 1 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eASC_RES;
          break;
        case ( 2 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eASC_ERR;
          break;
        case ( 3 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eABT;
          break;
        case ( 4 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eDTC_REQ;
          break;
        case ( 5 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eDTC_RES;
          break;
        case ( 7 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eDTU;
          break;
        case ( 130 ):
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eSMK;
          //check layer 2 SAPs
          Boolean lValid = false;
          // Value 130 is accepted only when the SAP pairs fit. The SAP bytes are read from the
          // addresses the same way as in ExtractData_FF_DLL: a destination or source pair of 01
          // with 08 to 0B, or 02 as the second byte on either side.
          if ( data.m_sDataDLL.m_byDAddr != null && data.m_sDataDLL.m_bySAddr1 != null && data.m_sDataDLL.m_byDAddr.Length > 1 && data.m_sDataDLL.m_bySAddr1.Length > 1 )
          {
            Byte lSd_Ref = data.m_sDataDLL.m_byDAddr[data.m_sDataDLL.m_byDAddr.Length - 2];
            Byte lDa_Ref = data.m_sDataDLL.m_byDAddr[data.m_sDataDLL.m_byDAddr.Length - 1];
            Byte lSa_Ref = data.m_sDataDLL.m_bySAddr1[data.m_sDataDLL.m_bySAddr1.Length - 2];
            Byte lSa2_Ref = data.m_sDataDLL.m_bySAddr1[data.m_sDataDLL.m_bySAddr1.Length - 1];

            //STAT_USR, USR_USR, IR_USR, USR_IR, STAT_DIR, DIR_DIR, STAT_IR, IR_STAT
            if ( ( lSd_Ref == 0x01 && ( lDa_Ref == 0x08 || lDa_Ref == 0x09 || lDa_Ref == 0x0A || lDa_Ref == 0x0B ) ) ||
                 ( lSa_Ref == 0x01 && ( lSa2_Ref == 0x08 || lSa2_Ref == 0x09 || lSa2_Ref == 0x0A || lSa2_Ref == 0x0B ) ) ||
                 ( lDa_Ref == 0x02 || lSa2_Ref == 0x02 ) )
              lValid = true;
          }
          if ( lValid == false )
          {
            data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eUnknown;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
          }
          break;
        default:
          data.m_sDataDLL.m_sDataFMS.m_eFasService = jalreLin.eFF_FASService.eUnknown;
          data.m_sDataDLL.m_sDataFMS.m_bValid = false;
          return true;
      }

      // The FMS header is 4 bytes (FAS, class, invoke id, tag/length) or 3 for an initiate, which
      // has no class byte. Anything shorter is invalid. It is only flagged as eWrongDataLength when
      // some data was there.
      lLen_FAS = 4;
      // The shorter header applies only to eSMK, which has no class byte; every other FAS service
      // uses the class byte below.
      if ( data.m_sDataDLL.m_sDataFMS.m_eFasService == jalreLin.eFF_FASService.eSMK )
        lLen_FAS = 3;

      if ( data.m_sDataDLL.m_byData.Length < lLen_FAS )
      {
        if ( data.m_sDataDLL.m_byData.Length > 0 )
          data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataDLL.m_sDataFMS.m_bValid = false;
        return true;
      }
      if ( data.m_sDataDLL.m_sDataFMS.m_eFasService == jalreLin.eFF_FASService.eSMK )
      {
        data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eSMK;
      }
      else
      {
        Byte lTmpOctet2 = data.m_sDataDLL.m_byData[1];

        // The second byte names the FMS class; only the six listed values are accepted, any other
        // gives eFFWrongFmsClass.
        switch ( lTmpOctet2 )
        {
          case ( 0x92 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eCRQ;
            break;
          case ( 0xA2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eCRS;
            break;
          case ( 0xB2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eCER;
            break;
          case ( 0xC2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eUCF;
            break;
          case ( 0xD2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eINI;
            break;
          case ( 0xE2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsClass = jalreLin.eFF_FMSClass.eRJT;
            break;
          default:
            data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsClass;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
        }
      }

      //second byte is invoke ID

      if ( data.m_sDataDLL.m_sDataFMS.m_eFasService == jalreLin.eFF_FASService.eSMK )
      {
        // Without the class byte the invoke id moves forward one place, to index 1 instead of 2.
        data.m_sDataDLL.m_sDataFMS.m_byInvokeId = data.m_sDataDLL.m_byData[1];
      }
      else
      {
        data.m_sDataDLL.m_sDataFMS.m_byInvokeId = data.m_sDataDLL.m_byData[2];
      }

      //extract Tag, Length and structured Data            
      int lTmpFMSPos = 4;

      if ( data.m_sDataDLL.m_sDataFMS.m_eFasService == jalreLin.eFF_FASService.eSMK )
        lTmpFMSPos = 3;


      // The last header byte packs bit 7 as the structure flag, bits 4 to 6 as the tag and bits 0
      // to 3 as the length. For example 0x23 gives a non-structured value with tag 2 and length 3,
      // which for a confirmed class is eRead.
      if ( ( data.m_sDataDLL.m_byData[lTmpFMSPos - 1] & 0x80 ) == 0 )
        data.m_sDataDLL.m_sDataFMS.m_bIsStructure = false;
      else
        data.m_sDataDLL.m_sDataFMS.m_bIsStructure = true;

      data.m_sDataDLL.m_sDataFMS.m_byTag = Convert.ToByte( ( data.m_sDataDLL.m_byData[lTmpFMSPos - 1] & ( 0x70 ) ) >> 4 );
      data.m_sDataDLL.m_sDataFMS.m_byLength = Convert.ToByte( data.m_sDataDLL.m_byData[lTmpFMSPos - 1] & ( 0x0f ) );

      // Tag 7 together with length 15 means both are in the next two bytes and the header grows by
      // two. For example 0x7F followed by 0x15 and 0x08 gives tag 21 (eResume for a confirmed
      // class) and length 8.
      if ( data.m_sDataDLL.m_sDataFMS.m_byTag == 0x07 && data.m_sDataDLL.m_sDataFMS.m_byLength == 0x0f )
      {
        lTmpFMSPos = lTmpFMSPos + 2;
        if ( data.m_sDataDLL.m_byData.Length < 6 )
        {
          data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
          data.m_sDataDLL.m_sDataFMS.m_bValid = false;
          return true;
        }
        data.m_sDataDLL.m_sDataFMS.m_byTag = data.m_sDataDLL.m_byData[lTmpFMSPos - 2];
        data.m_sDataDLL.m_sDataFMS.m_byLength = data.m_sDataDLL.m_byData[lTmpFMSPos - 1];
      }
      else if ( data.m_sDataDLL.m_sDataFMS.m_byTag == 0x07 )
      {
        // Tag 7 alone means only the tag is in the next byte.
        lTmpFMSPos = lTmpFMSPos + 1;
        if ( data.m_sDataDLL.m_byData.Length < 5 )
        {
          data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
          data.m_sDataDLL.m_sDataFMS.m_bValid = false;
          return true;
        }
        data.m_sDataDLL.m_sDataFMS.m_byTag = data.m_sDataDLL.m_byData[lTmpFMSPos - 1];
      }
      else if ( data.m_sDataDLL.m_sDataFMS.m_byLength == 0x0f )
      {
        // Length 15 alone means only the length is in the next byte.
        lTmpFMSPos = lTmpFMSPos + 1;
        if ( data.m_sDataDLL.m_byData.Length < 5 )
        {
          data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
          data.m_sDataDLL.m_sDataFMS.m_bValid = false;
          return true;
        }
        data.m_sDataDLL.m_sDataFMS.m_byLength = data.m_sDataDLL.m_byData[lTmpFMSPos - 1];
      }

      // The tag is interpreted per class; any tag outside the class's table gives
      // eFFWrongFmsService.
      if ( data.m_sDataDLL.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eUCF ) //Unconfirmed Services
      {
        switch ( data.m_sDataDLL.m_sDataFMS.m_byTag )
        {
          case ( 0 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInformationReport;
            break;
          case ( 1 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eUnsolicitedStatus;
            break;
          case ( 2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eEventNotification;
            break;
          case ( 3 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInformationReportWithType;
            break;
          case ( 4 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eEventNotificationWithType;
            break;
          default:
            data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsService;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
        }
      }
      else if ( data.m_sDataDLL.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eRJT ) //Reject
      {
        if ( data.m_sDataDLL.m_sDataFMS.m_byTag == 0x00 )
        {
          data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eReject;
        }
        else
        {
          data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsService;
          data.m_sDataDLL.m_sDataFMS.m_bValid = false;
          return true;
        }
      }
      else if ( data.m_sDataDLL.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eINI ) //Initiate
      {
        switch ( data.m_sDataDLL.m_sDataFMS.m_byTag )
        {
          case ( 0 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiateRequest;
            break;
          case ( 1 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiateResponse;
            break;
          case ( 2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiateError;
            break;
          default:
            data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsService;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
        }
      }
      else if ( data.m_sDataDLL.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eSMK )
      {
        switch ( data.m_sDataDLL.m_sDataFMS.m_byTag )
        {
          case ( 0 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eClockMessage;
            break;
          case ( 1 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eTagQuery;
            break;
          case ( 2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eTagReply;
            break;
          case ( 3 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eIdentifySmk;
            break;
          case ( 4 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eIdent;
            break;
          case ( 5 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eSetPdTag;
            break;
          case ( 6 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eSetPdTagAck;
            break;
          case ( 7 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eWhoHasTag;
            break;
          case ( 8 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eSetAddr;
            break;
          case ( 9 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eSetAddrAck;
            break;
          case ( 10 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eEnableSmOp;
            break;
          case ( 11 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eEnableSmOpAck;
            break;
          case ( 12 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eClearAddress;
            break;
          case ( 13 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eClearAddressAck;
            break;
          default:
            data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsService;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
        }
      }
      else //Confirmed Services
      {
        switch ( data.m_sDataDLL.m_sDataFMS.m_byTag )
        {
          case ( 0 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eStatus;
            break;
          case ( 1 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eIdentify;
            break;
          case ( 2 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eRead;
            break;
          case ( 3 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eWrite;
            break;
          case ( 4 ):
            data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eGetOD;
            break;
              case (5):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eReadWithType;
                  break;
              case (6):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eWriteWithType;
                  break;
              case (7):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eDefineVariableList;
                  break;
              case (8):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eDeleteVariableList;
                  break;
              case (9):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiateDownloadSequence;
                  break;
              case (10):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eDownloadSegment;
                  break;
              case (11):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eTerminateDownloadSequence;
                  break;
              case (12):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiateUploadSequence;
                  break;
              case (13):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eUploadSegment;
                  break;
              case (14):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eTerminateUploadSequence;
                  break;
              case (15):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eRequestDomainDownload;
                  break;
              case (16):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eRequestDomainUpload;
                  break;
              case (17):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eCreateProgramInvocation;
                  break;
              case (18):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eDeleteProgramInvocation;
                  break;
              case (19):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eStart;
                  break;
              case (20):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eStop;
                  break;
              case (21):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eResume;
                  break;
              case (22):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eReset;
                  break;
              case (23):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eKill;
                  break;
              case (24):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eAlterEventConditionMonitoring;
                  break;
              case (25):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eAcknowledgeEventNotification;
                  break;
              case (26):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.ePhysRead;
                  break;
              case (27):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.ePhysWrite;
                  break;
              case (28):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eInitiatePutOD;
                  break;
              case (29):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.ePutOD;
                  break;
              case (30):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eTerminatePutOD;
                  break;
              case (31):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eGenericInitiateDownloadSequence;
                  break;
              case (32):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eGenericDownloadSegment;
                  break;
              case (33):
                  data.m_sDataDLL.m_sDataFMS.m_eFmsService = jalreLin.eFF_FMSService.eGenericTerminateDownloadSequence;
                  break;
          default:
            data.m_sDataDLL.m_sDataFMS.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsService;
            data.m_sDataDLL.m_sDataFMS.m_bValid = false;
            return true;
        }
      }//if / else

      //Write Values
      if ( data.m_sDataDLL.m_byData.Length > lTmpFMSPos )
      {
        data.m_sDataDLL.m_sDataFMS.m_byData = new byte[data.m_sDataDLL.m_byData.Length - lTmpFMSPos];
        Array.Copy( data.m_sDataDLL.m_byData, lTmpFMSPos, data.m_sDataDLL.m_sDataFMS.m_byData, 0, data.m_sDataDLL.m_byData.Length - lTmpFMSPos );
      }

      return true;
    }//ExtractData_FF_FMS

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    public void
      ExtractFmsDataStructure( ref jalreLin.TelegramData_FF_FMS data )
    {
      // Parses the FMS data into a tree of parts only for structured values, and only once: an
      // existing part list is kept. A parse failure is reported as eFFWrongFmsDataStructure, but the parts
      // decoded so far are kept.
      if ( data.m_bIsStructure == false )
        return;

      if ( data.m_lstDataParts != null )
        return;

      int lTmpIndex = 0;
      // Parsing starts at byte 0, and m_byLength is taken as the number of top-level parts to
      // read, not a byte count.
      Boolean lTmpOk = ExtractFmsDataParts( data.m_byData, ref lTmpIndex, data.m_byLength, ref data.m_lstDataParts );

      if ( lTmpOk == false )
        data.m_eDecodeError = jalreLin.eDecodeError.eFFWrongFmsDataStructure;
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
      ExtractFmsDataParts( Byte[] byData, ref int lIndex, int lLength, ref List<jalreLin.FmsDataStructure> lstDataParts )
    {
      // lLength counts elements, not bytes. Running out of bytes before the count is reached
      // counts as success, while a truncated extension byte or value counts as failure.
      for ( int i = 0; i < lLength; i++ )
      {
        if ( byData.Length <= lIndex )
          return true;

        // Each element header uses the same bit layout and escape values as the FMS header in
        // ExtractData_FF_FMS.
        Boolean lIsStructure = true;
        if ( ( byData[lIndex] & 0x80 ) == 0 )
          lIsStructure = false;

        byte lTag = Convert.ToByte( ( byData[lIndex] & ( 0x70 ) ) >> 4 );
        byte lLen = Convert.ToByte( byData[lIndex] & ( 0x0f ) );

        if ( lTag == 0x07 && lLen == 0x0f )
        {
          if ( byData.Length <= ( lIndex + 2 ) )
            return false;

          lTag = byData[lIndex + 1];
          lLen = byData[lIndex + 2];
          // lIndex is shared by reference, so every byte consumed here, and in any nested call,
          // also moves the caller's position forward.
          lIndex = lIndex + 2;
        }
        else if ( lTag == 0x07 )
        {
          if ( byData.Length <= ( lIndex + 1 ) )
            return false;

          lTag = byData[lIndex + 1];
          lIndex = lIndex + 1;
        }
        else if ( lLen == 0x0f )
        {
          if ( byData.Length <= ( lIndex + 1 ) )
            return false;

          lLen = byData[lIndex + 1];
          lIndex = lIndex + 1;
        }

        lIndex = lIndex + 1;

        jalreLin.FmsDataStructure lTmpStruct = new jalreLin.FmsDataStructure();
        lTmpStruct.m_byTag = lTag;

        // A structure's length is the number of sub-elements it holds. For example 82 01 AA 02 BB
        // CC with a count of 1 gives one structure with tag 0 and two parts: AA (tag 0, length 1)
        // and BB CC (tag 0, length 2), and the index ends at 6.
        if ( lIsStructure )
        {
          Boolean lTmpOk = ExtractFmsDataParts( byData, ref lIndex, lLen, ref lTmpStruct.m_lstSubParts );

          if ( lTmpOk == false )
            return false;
        }
        else
        {
          // A value of length zero, or one that runs past the end of the buffer, is a failure.
          if ( ( lLen == 0 ) || ( byData.Length < lIndex + lLen ) )
            return false;

          lTmpStruct.m_byData = new byte[lLen];
          Array.Copy( byData, lIndex, lTmpStruct.m_byData, 0, lLen );
          lIndex = lIndex + lLen;
        }

        // The list is created on the first part, so a structure with no parts keeps a null list.
        if ( lstDataParts == null )
          lstDataParts = new List<jalreLin.FmsDataStructure>();

        lstDataParts.Add( lTmpStruct );
      }//for ...

      return true;
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
      ExtractData_FF_XXX( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.eFF )
        return false;                         //wrong protocol

      // Decodes the DLL and FMS layers first; this layer adds no decoding of its own beyond
      // checking the FMS result.
      ExtractLayerData( ref data, 3, busType, bFilterMode );

      if ( data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bDecoded == true )
        return false;       //already decoded

      data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bDecoded = true;
      data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bValid = true;

      data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_byData = new byte[0];    //no data

      if ( data.m_sDataDLL.m_sDataFMS.m_bValid == false )
      {
        data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bValid = false;
        return true;
      }

      // An FMS layer that is valid but has null data is reported as eWrongDataLength here and
      // given an empty array.
      if ( data.m_sDataDLL.m_sDataFMS.m_byData == null )
      {
        data.m_sDataDLL.m_sDataFMS.m_byData = new byte[0];

        data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bValid = false;
        return true;
      }

      return true;
    }//ExtractData_FF_XXX

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
     ExtractData_PN_L2( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePN )
        return false;                                //wrong protocol
      if ( data.m_sDataPnL2.m_bDecoded == true )
        return false;                                //already decoded

      data.m_sDataPnL2.m_bDecoded = true;
      data.m_sDataPnL2.m_bValid = true;

      data.m_sDataPnL2.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      data.m_sDataPnL2.m_byData = new byte[0];

      // Both addresses are zero-filled 6-byte arrays before any check, so a too-short frame still
      // has address arrays to read.
      data.m_sDataPnL2.m_byDAddr = new byte[6];
      data.m_sDataPnL2.m_bySAddr = new byte[6];

      if ( data.m_byData == null )
      {
        data.m_sDataDLL.m_eDecodeError = jalreLin.eDecodeError.eWrongDataLength;
        data.m_sDataDLL.m_bValid = false;
        return true;
      }

      int lLen = data.m_byData.Length;

      // Frames shorter than 14 bytes stay valid with zero addresses and no payload.
      if ( lLen < 14 )
        return true;

      int lPos = 0;
      Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_byDAddr, 0, 6 );
      lPos += 6;

      Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_bySAddr, 0, 6 );
      lPos += 6;

      Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_byType, 0, 2 );
      lPos += 2;

      // Type 0x8100 is a VLAN tag: two tag bytes follow, then the real type. For example 81 00 00
      // 05 88 92 gives tag 00 05 and type 0x8892, and the payload starts at offset 18.
      if ( data.m_sDataPnL2.m_byType[0] == 0x81 && data.m_sDataPnL2.m_byType[1] == 0x00 && lLen - lPos >= 4 ) //VLAN TAG
      {
        data.m_sDataPnL2.m_byVlanTag = new byte[2];

        Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_byVlanTag, 0, 2 );
        lPos += 2;

        Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_byType, 0, 2 );
        lPos += 2;
      }

      UInt16 lTmpType = Convert.ToUInt16( ( data.m_sDataPnL2.m_byType[0] << 8 ) + data.m_sDataPnL2.m_byType[1] );
      switch ( lTmpType )
      {
        case 0x0800:      //IP
          data.m_sDataPnL2.m_eEtherType = jalreLin.ePN_EtherType.eIPv4;
          break;
        case 0x8892:      //PROFINET IO
          data.m_sDataPnL2.m_eEtherType = jalreLin.ePN_EtherType.eProfinet;
          break;
        // An unknown ethertype also marks layer 3 as decoded and invalid, so a later layer-3 call
        // returns at its "already decoded" check instead of parsing the payload; the payload is
        // still copied below.
        default:
          data.m_sDataPnL2.m_bValid = false;
          data.m_sDataPnL2.m_eDecodeError = jalreLin.eDecodeError.ePNUnknownEthertype;
          data.m_sDataPnL2.m_sDataL3.m_bDecoded = true;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNUnknownEthertype;
          break;
      }

      if ( lLen > lPos )
      {
        data.m_sDataPnL2.m_byData = new Byte[lLen - lPos];
        Array.Copy( data.m_byData, lPos, data.m_sDataPnL2.m_byData, 0, lLen - lPos );
      }

      return true;
    }//ExtractData_PN_L2

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
   ExtractData_PN_L3( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePN )
        return false;                                //wrong protocol

      // Decodes layer 2 first, which also supplies the ethertype and the payload that this layer
      // parses.
      ExtractLayerData( ref data, 2, busType, bFilterMode );

      if ( data.m_sDataPnL2.m_sDataL3.m_bDecoded == true )
        return false;  //already decoded

      data.m_sDataPnL2.m_sDataL3.m_bDecoded = true;
      data.m_sDataPnL2.m_sDataL3.m_bValid = true;

      data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      data.m_sDataPnL2.m_sDataL3.m_byData = new byte[0];   //no data

      if ( data.m_sDataPnL2.m_bValid == false )
      {
        data.m_sDataPnL2.m_sDataL3.m_bValid = false;
        return true;
      }

      if ( data.m_sDataPnL2.m_byData == null || data.m_sDataPnL2.m_byData.Length == 0 )
      {
        data.m_sDataPnL2.m_byData = new byte[0];

        data.m_sDataPnL2.m_sDataL3.m_bValid = false;
        return true;
      }

      int lLen = data.m_sDataPnL2.m_byData.Length;
      int lPos = 0;

      // The IPv4 path checks at least 20 bytes, version 4, the header length, a total length not
      // above the payload, and the UDP protocol, then skips the IP header and the 8-byte UDP
      // header. For example a first byte 0x45 gives a 20-byte IP header.
      if ( data.m_sDataPnL2.m_eEtherType == jalreLin.ePN_EtherType.eIPv4 )
      {
        if ( lLen - lPos < 20 ) //not enough data to fill ip header
        {
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        if ( ( data.m_sDataPnL2.m_byData[lPos] & 0xF0 ) != 0x40 ) //wrong version
        {
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNWrongIpInformation;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        // The header length is the low four bits times four bytes.
        Int32 lHeaderLen = ( data.m_sDataPnL2.m_byData[lPos] & 0x0F ) * 4;


        if ( lLen - lPos < lHeaderLen ) //not enough data to fill ip header
        {
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNWrongIpInformation;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        Int32 lTotalLen = ( data.m_sDataPnL2.m_byData[lPos + 2] << 8 ) + data.m_sDataPnL2.m_byData[lPos + 3];
        if ( lTotalLen > lLen )
        {
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNWrongIpInformation;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        if ( data.m_sDataPnL2.m_byData[lPos + 9] != 0x11 ) //not UDP
        {
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNNoUdpProtocol;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        lPos += lHeaderLen;
        Int32 lUdpLen = ( data.m_sDataPnL2.m_byData[lPos + 4] << 8 ) + data.m_sDataPnL2.m_byData[lPos + 5];
        if ( lUdpLen > lLen - lPos )
        {
          data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNNoUdpProtocol;
          data.m_sDataPnL2.m_sDataL3.m_bValid = false;
          return true;
        }

        lPos += 8;

      }

      // RPC detection needs at least 100 bytes left and a first byte of 4; frames from other
      // ethertypes never take this path.
      if ( data.m_sDataPnL2.m_eEtherType == jalreLin.ePN_EtherType.eIPv4 && lLen - lPos >= ( 100 ) && // 100 because of RPC Memory & UUID do not match PN-IO RPC Header
           data.m_sDataPnL2.m_byData[lPos] == 0x04 ) //RPC Header Version Major
      {
        //length Check
        Int32 lFragLen = ( data.m_sDataPnL2.m_byData[lPos + 4] >> 4 ) & 0x0F; //First 4 bit -> 0=BigEndian | 1=LittleEndian
        Boolean lIsBigEndian = false;
        // The high four bits of byte 4 give the byte order, 0 for big-endian and 1 for
        // little-endian; other values skip RPC decoding.
        if ( lFragLen == 0 || lFragLen == 1 ) //Big Endian = 0 or little = 1
        {
          if(lFragLen == 0) lIsBigEndian = true; //switch encoding 
          Int64 lLen_FRAG = 0;

          if( lIsBigEndian )
            lLen_FRAG = 0x1000000 * data.m_sDataPnL2.m_byData[lPos + 84] + 0x10000 * data.m_sDataPnL2.m_byData[lPos + 85] + 0x100 * data.m_sDataPnL2.m_byData[lPos + 86] + (data.m_sDataPnL2.m_byData[lPos + 87]);
          else
            lLen_FRAG = 0x1000000 * data.m_sDataPnL2.m_byData[lPos + 87] + 0x10000 * data.m_sDataPnL2.m_byData[lPos + 86] + 0x100 * data.m_sDataPnL2.m_byData[lPos + 85] + (data.m_sDataPnL2.m_byData[lPos + 84]);

          // The length read from bytes 84 to 87 must equal the remaining bytes minus 100. For
          // example with 140 bytes left the value must be 40; otherwise decoding falls through to
          // the frame-id path at the same position.
          if ( lLen_FRAG == lLen - lPos - ( 100 ) ) // 100 because of RPC Memory & UUID do not match
          {
            // The first 80 bytes are kept as the RPC header and the rest becomes the layer-3 data.
            data.m_sDataPnL2.m_sDataL3.m_byRPC = new byte[80];
            Array.Copy( data.m_sDataPnL2.m_byData, lPos, data.m_sDataPnL2.m_sDataL3.m_byRPC, 0, 80 );
            lPos += 80;

            if ( lLen > lPos )
            {
              data.m_sDataPnL2.m_sDataL3.m_byData = new Byte[lLen - lPos];
              Array.Copy( data.m_sDataPnL2.m_byData, lPos, data.m_sDataPnL2.m_sDataL3.m_byData, 0, lLen - lPos );
            }

            // Parameters is run twice on the same layer-3 data, first with ePN_RPC and then with
            // ePN_L3, and the two info strings are joined with ", ".
            Parameters lParams = new Parameters();
            lParams.m_PN_L3_Data = data.m_sDataPnL2.m_sDataL3;

            lParams.SetDecodeType( Parameters.eDecodeType.ePN_RPC );
            lParams.DecodeAllData();

            data.m_sDataPnL2.m_sDataL3.m_sInfo = lParams.m_sInfoString;

            //RPC OK -> use field as layer 3

            lParams = new Parameters();
            lParams.m_PN_L3_Data = data.m_sDataPnL2.m_sDataL3;

            lParams.SetDecodeType( Parameters.eDecodeType.ePN_L3 );
            lParams.DecodeAllData();

            data.m_sDataPnL2.m_sDataL3.m_sInfo += ", ";
            data.m_sDataPnL2.m_sDataL3.m_sInfo += lParams.m_sInfoString;

            return true;  //RPC decoded -> nothing to do
          }
        }
      }

      // At least two bytes are needed for the frame id; fewer leave the layer invalid without an
      // error code.
      if ( lLen - lPos < 2 )
      {
        data.m_sDataPnL2.m_sDataL3.m_bValid = false;
        return true;
      }

      // The frame id is big-endian. Example: C0 01 gives 0xC001, which falls in the RT_CLASS_1
      // range.
      int lFrameID = 256 * data.m_sDataPnL2.m_byData[lPos] + data.m_sDataPnL2.m_byData[lPos + 1];

      data.m_sDataPnL2.m_sDataL3.m_wFrameId = Convert.ToUInt16( lFrameID );
      data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eUnknown;

      // Ranges are tested before the single values, so an id in the RT_CLASS ranges never reaches
      // the switch.
      if ( lFrameID == 0x0020 || lFrameID == 0x0021 || lFrameID == 0x0080 || lFrameID == 0x0081 )    //Fragmenting
      {
        data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eRTSyn;
      }
      else if ( lFrameID >= 0x0100 && lFrameID <= 0x0fff ) //RT_CLASS_3
      {
        data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eRTC_C3;
      }
      else if ( lFrameID >= 0x8000 && lFrameID <= 0xbfff ) //RT_CLASS_2
      {
        data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eRTC_C2;
      }
      else if ( lFrameID >= 0xc000 && lFrameID <= 0xfbff ) //RT_CLASS_1
      {
        data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eRTC_C1;
      }
      else
      {
        switch ( lFrameID )
        {
          case ( 0xfc01 ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eAlarmHigh;
            break;
          case ( 0xfe01 ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eAlarmLow;
            break;
          case ( 0xfefc ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eDcpHelloReq;
            break;
          case ( 0xfefd ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eDcpGetSet;
            break;
          case ( 0xfefe ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eDcpIdentReq;
            break;
          case ( 0xfeff ):
            data.m_sDataPnL2.m_sDataL3.m_eFrameId = jalreLin.ePN_FrameId.eDcpIdentResp;
            break;
          default:
            break;
        }
      }

      // A frame id outside every range and value is ePNUnknownFrameId, and no payload is copied.
      if ( data.m_sDataPnL2.m_sDataL3.m_eFrameId == jalreLin.ePN_FrameId.eUnknown )
      {
        data.m_sDataPnL2.m_sDataL3.m_eDecodeError = jalreLin.eDecodeError.ePNUnknownFrameId;
        data.m_sDataPnL2.m_sDataL3.m_bValid = false;
        return true;
      }

      // The payload after the frame id becomes the layer-3 data, which Parameters then decodes
      // with ePN_L3 to fill the info string.
      lPos += 2;
      if ( lLen > lPos )
      {
        data.m_sDataPnL2.m_sDataL3.m_byData = new Byte[lLen - lPos];
        Array.Copy( data.m_sDataPnL2.m_byData, lPos, data.m_sDataPnL2.m_sDataL3.m_byData, 0, lLen - lPos );
      }

      Parameters lParam = new Parameters();
      lParam.m_PN_L3_Data = data.m_sDataPnL2.m_sDataL3;

      lParam.SetDecodeType( Parameters.eDecodeType.ePN_L3 );
      lParam.DecodeAllData();

      data.m_sDataPnL2.m_sDataL3.m_sInfo = lParam.m_sInfoString;

      return true;
    }//ExtractData_PN_L3

    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    private Boolean
     ExtractData_PN_L4( ref jalreLin.TelegramData_S1 data, MainDialog.eFieldbusType busType, Boolean bFilterMode )
    {
      if ( data.m_eDataProtocol != jalreLin.eDataProtocol.ePN )
        return false;                                //wrong protocol

      // Decodes layers 2 and 3 first; this layer is then marked decoded and valid with empty data
      // whether or not layer 3 is valid.
      ExtractLayerData( ref data, 3, busType, bFilterMode );

      if ( data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_bDecoded == true )
        return false;  //already decoded

      data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_bDecoded = true;
      data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_bValid = true;

      data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_eDecodeError = jalreLin.eDecodeError.eNoError;

      data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_byData = new byte[0];   //no data

      return true;
    }
  }
}
