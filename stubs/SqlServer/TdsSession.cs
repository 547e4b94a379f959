// Stand-in for Microsoft SQL Server: one client connection speaking TDS 7.4, as much as
// System.Data.SqlClient sends: PRELOGIN (answered without TLS), LOGIN7, SQL batches and RPC calls
// to sp_executesql, with result sets, row counts and errors going back as TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    class TdsSession
    {
        private static readonly byte[] _abyCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient _pClient;
        private readonly NetworkStream _pStream;
        private readonly Catalog _pCatalog;
        private readonly Dictionary<string, string> _pLogins;
        private SqliteConnection _pConnection;
        private int _nPacketSize = 4096;
        private byte _byPacketId;

        public TdsSession(TcpClient pClient, Catalog pCatalog, Dictionary<string, string> pLogins)
        {
            _pClient = pClient;
            _pStream = pClient.GetStream();
            _pCatalog = pCatalog;
            _pLogins = pLogins;
        }

        public void Run()
        {
            try
            {
                byte byType;
                byte[] abyMessage;

                while (ReadMessage(out byType, out abyMessage))
                {
                    // Only these message types are served; any other closes the connection without
                    // a reply, and an attention is only acknowledged, since each statement has
                    // finished before the next message is read.
                    switch (byType)
                    {
                        case 0x12: Send(Prelogin()); break;
                        case 0x10: if (!Login(abyMessage)) { return; } break;
                        case 0x01: Send(Batch(abyMessage)); break;
                        case 0x03: Send(Rpc(abyMessage)); break;
                        case 0x06: Send(Done(0xFD, 0x20, 0, 0)); break;
                        default: return;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (_pConnection != null)
                {
                    _pConnection.Dispose();
                }
                _pClient.Close();
            }
        }

        #region Packets

        private bool ReadMessage(out byte byType, out byte[] abyMessage)
        {
            MemoryStream pMessage = new MemoryStream();
            byte[] abyHeader = new byte[8];
            byType = 0;

            do
            {
                if (!ReadExactly(abyHeader))
                {
                    abyMessage = null;
                    return false;
                }

                byType = abyHeader[0];
                byte[] abyPayload = new byte[((abyHeader[2] << 8) | abyHeader[3]) - 8];

                if (!ReadExactly(abyPayload))
                {
                    abyMessage = null;
                    return false;
                }

                pMessage.Write(abyPayload, 0, abyPayload.Length);
            }
            while ((abyHeader[1] & 0x01) == 0);

            abyMessage = pMessage.ToArray();
            return true;
        }

        private bool ReadExactly(byte[] abyBuffer)
        {
            int nRead = 0;

            while (nRead < abyBuffer.Length)
            {
                int n = _pStream.Read(abyBuffer, nRead, abyBuffer.Length - nRead);

                if (n == 0)
                {
                    return false;
                }

                nRead += n;
            }

            return true;
        }

        /// <summary>
        /// Sends a reply, cut into packets of the negotiated size, the last one marked end of message.
        /// </summary>
        private void Send(byte[] abyReply)
        {
            int nChunk = _nPacketSize - 8;
            int nOffset = 0;

            do
            {
                int nLength = Math.Min(nChunk, abyReply.Length - nOffset);
                bool bLast = nOffset + nLength >= abyReply.Length;
                byte[] abyPacket = new byte[nLength + 8];

                abyPacket[0] = 0x04;
                abyPacket[1] = (byte)(bLast ? 0x01 : 0x00);
                abyPacket[2] = (byte)(abyPacket.Length >> 8);
                abyPacket[3] = (byte)abyPacket.Length;
                abyPacket[6] = ++_byPacketId;
                Buffer.BlockCopy(abyReply, nOffset, abyPacket, 8, nLength);
                _pStream.Write(abyPacket, 0, abyPacket.Length);
                nOffset += nLength;
            }
            while (nOffset < abyReply.Length);
        }

        #endregion

        #region Login

        /// <summary>
        /// VERSION 14.0, ENCRYPTION NOT_SUP (so no TLS), INSTOPT, THREADID and MARS off.
        /// </summary>
        private static byte[] Prelogin()
        {
            byte[][] abyOptions = { new byte[] { 14, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            MemoryStream pHeader = new MemoryStream();
            MemoryStream pData = new MemoryStream();
            int nDataStart = abyOptions.Length * 5 + 1;

            for (int i = 0; i < abyOptions.Length; i++)
            {
                int nOffset = nDataStart + (int)pData.Length;
                pHeader.Write(new byte[] { (byte)i, (byte)(nOffset >> 8), (byte)nOffset, 0, (byte)abyOptions[i].Length }, 0, 5);
                pData.Write(abyOptions[i], 0, abyOptions[i].Length);
            }

            pHeader.WriteByte(0xFF);
            pData.WriteTo(pHeader);

            return pHeader.ToArray();
        }

        private bool Login(byte[] abyLogin)
        {
            Func<int, string> pReadField = nAt => Encoding.Unicode.GetString(abyLogin, BitConverter.ToUInt16(abyLogin, nAt), BitConverter.ToUInt16(abyLogin, nAt + 2) * 2);
            string strUser = pReadField(40);
            byte[] abyPassword = Encoding.Unicode.GetBytes(pReadField(44));
            string strDatabase = pReadField(68);
            int nPacketSize = BitConverter.ToInt32(abyLogin, 8);
            string strPassword;

            // The client swaps each byte's nibbles and XORs it with 0xA5.
            for (int i = 0; i < abyPassword.Length; i++)
            {
                abyPassword[i] = (byte)((((abyPassword[i] ^ 0xA5) << 4) | ((abyPassword[i] ^ 0xA5) >> 4)) & 0xFF);
            }

            // Logins come from settings.json and the password is compared as plain text; there are
            // no server roles or permissions as in SQL Server.
            if (!_pLogins.TryGetValue(strUser, out strPassword) || strPassword != Encoding.Unicode.GetString(abyPassword))
            {
                Send(Concat(Error(18456, 14, string.Format("Login failed for user '{0}'.", strUser)), Done(0xFD, 0x02, 0, 0)));
                return false;
            }

            if (strDatabase.Length == 0)
            {
                strDatabase = "master";
            }

            try
            {
                _pConnection = _pCatalog.Open(strDatabase);
            }
            catch (SqlError pError)
            {
                Send(Concat(Error(pError.Number, 11, pError.Message), Done(0xFD, 0x02, 0, 0)));
                return false;
            }

            TokenWriter pWriter = new TokenWriter();
            pWriter.EnvChange(1, BVarChar(strDatabase), BVarChar("master"));
            pWriter.EnvChange(7, Concat(new byte[] { 5 }, _abyCollation), new byte[] { 0 });
            pWriter.EnvChange(4, BVarChar(nPacketSize.ToString()), BVarChar("4096"));
            pWriter.WithLength(0xAD, pToken =>
            {
                pToken.Write((byte)1);
                // The LOGINACK always names TDS 7.4 and version 14.0, whatever the client sent.
                pToken.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                pToken.Write(BVarChar("Microsoft SQL Server"));
                pToken.Write(new byte[] { 14, 0, 0x0F, 0xA0 });
            });
            pWriter.Write(Done(0xFD, 0, 0, 0));
            Send(pWriter.ToArray());

            // A size outside 512 to 32767, the range SQL Server also allows, leaves packets at
            // 4096.
            if (nPacketSize >= 512 && nPacketSize <= 32767)
            {
                _nPacketSize = nPacketSize;
            }

            return true;
        }

        #endregion

        #region Batches and RPC

        private byte[] Batch(byte[] abyMessage)
        {
            int nStart = BitConverter.ToInt32(abyMessage, 0);
            string strSql = Encoding.Unicode.GetString(abyMessage, nStart, abyMessage.Length - nStart);

            return Run(strSql, new Dictionary<string, object>(), false);
        }

        /// <summary>
        /// sp_executesql (procedure id 10, or by name): statement, declarations, then the values.
        /// </summary>
        private byte[] Rpc(byte[] abyMessage)
        {
            int p = BitConverter.ToInt32(abyMessage, 0);
            int nNameLength = BitConverter.ToUInt16(abyMessage, p);
            string strProcedure;
            p += 2;

            if (nNameLength == 0xFFFF)
            {
                int nProcedureId = BitConverter.ToUInt16(abyMessage, p);
                strProcedure = nProcedureId == 10 ? "sp_executesql" : "procedure " + nProcedureId;
                p += 2;
            }
            else
            {
                strProcedure = Encoding.Unicode.GetString(abyMessage, p, nNameLength * 2);
                p += nNameLength * 2;
            }

            p += 2;

            List<KeyValuePair<string, object>> pValues = new List<KeyValuePair<string, object>>();

            try
            {
                while (p < abyMessage.Length)
                {
                    int nLength = abyMessage[p];
                    string strName = Encoding.Unicode.GetString(abyMessage, p + 1, nLength * 2);
                    p += 1 + nLength * 2 + 1;
                    pValues.Add(new KeyValuePair<string, object>(strName, ReadValue(abyMessage, ref p)));
                }
            }
            catch (SqlError pError)
            {
                return Concat(Error(pError.Number, 16, pError.Message), Done(0xFE, 0x02, 0, 0));
            }

            // Any procedure other than sp_executesql is answered with error 2812, where SQL Server
            // would run it.
            if (!strProcedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || pValues.Count == 0)
            {
                return Concat(Error(2812, 16, string.Format("Could not find stored procedure '{0}'.", strProcedure)), Done(0xFE, 0x02, 0, 0));
            }

            // The second value, the declaration list, is skipped: each parameter's type comes from
            // its TDS value alone, and output parameters are never sent back.
            Dictionary<string, object> pParameters = pValues.Skip(2).ToDictionary(pValue => pValue.Key, pValue => pValue.Value, StringComparer.OrdinalIgnoreCase);

            return Run(Convert.ToString(pValues[0].Value), pParameters, true);
        }

        /// <summary>
        /// Runs the statement and builds the reply: each result set ends in DONE (DONEINPROC inside
        /// an RPC), then a final DONE (RETURNSTATUS and DONEPROC for an RPC). An error goes back as
        /// an ERROR token with the final DONE marked as an error.
        /// </summary>
        private byte[] Run(string strSql, Dictionary<string, object> pParameters, bool bProcedure)
        {
            TokenWriter pWriter = new TokenWriter();
            byte byFinal = bProcedure ? (byte)0xFE : (byte)0xFD;
            List<ResultSet> pResults;
            int nRecordsAffected;

            try
            {
                pResults = _pCatalog.Execute(_pConnection, strSql, pParameters, out nRecordsAffected);
            }
            catch (SqlError pError)
            {
                // Every failing statement goes back with class 16 and no partial results, as one
                // failure for the whole batch.
                return Concat(Error(pError.Number, 16, pError.Message), Done(byFinal, 0x02, 0, 0));
            }

            foreach (ResultSet pResult in pResults)
            {
                WriteResultSet(pWriter, pResult);
                pWriter.Write(Done(bProcedure ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, pResult.Rows.Count));
            }

            if (bProcedure)
            {
                if (nRecordsAffected >= 0)
                {
                    pWriter.Write(Done(0xFF, 0x11, 0xC3, nRecordsAffected));
                }
                // The RETURNSTATUS token always carries 0.
                pWriter.Write((byte)0x79);
                pWriter.Write(0);
                pWriter.Write(Done(0xFE, 0, 0xE0, 0));
            }
            else
            {
                pWriter.Write(nRecordsAffected >= 0 ? Done(0xFD, 0x10, 0xC3, nRecordsAffected) : Done(0xFD, 0, 0, 0));
            }

            return pWriter.ToArray();
        }

        #endregion

        #region Tokens

        /// <summary>
        /// COLMETADATA and ROW tokens: integer as bigint, real as float, text as nvarchar
        /// (nvarchar(max) when a value is longer than 4000 characters).
        /// </summary>
        private static void WriteResultSet(TokenWriter pWriter, ResultSet pResult)
        {
            int nColumns = pResult.Names.Length;
            bool[] abLong = new bool[nColumns];

            // Only bigint, float and nvarchar columns are sent, whatever type the column was
            // declared with, and every column is marked nullable.
            pWriter.Write((byte)0x81);
            pWriter.Write((ushort)nColumns);

            for (int i = 0; i < nColumns; i++)
            {
                pWriter.Write(0);
                pWriter.Write((ushort)0x0001);

                switch (pResult.Kinds[i])
                {
                    case 'i': pWriter.Write(new byte[] { 0x26, 8 }); break;
                    case 'r': pWriter.Write(new byte[] { 0x6D, 8 }); break;
                    default:
                        // The 8000 is a byte length, so text of up to 4000 characters goes as
                        // nvarchar; longer text makes the column nvarchar(max), sent as one PLP
                        // chunk followed by the zero terminator.
                        abLong[i] = pResult.Rows.Any(pRow => Text(pRow[i]).Length > 4000);
                        pWriter.Write((byte)0xE7);
                        pWriter.Write(abLong[i] ? (ushort)0xFFFF : (ushort)8000);
                        pWriter.Write(_abyCollation);
                        break;
                }

                pWriter.Write(BVarChar(pResult.Names[i]));
            }

            foreach (object[] pRow in pResult.Rows)
            {
                pWriter.Write((byte)0xD1);

                for (int i = 0; i < nColumns; i++)
                {
                    bool bNull = pRow[i] == null || pRow[i] == DBNull.Value;

                    if (pResult.Kinds[i] == 'i' || pResult.Kinds[i] == 'r')
                    {
                        pWriter.Write(bNull ? (byte)0 : (byte)8);

                        if (!bNull && pResult.Kinds[i] == 'i')
                        {
                            pWriter.Write(Convert.ToInt64(pRow[i]));
                        }
                        else if (!bNull)
                        {
                            pWriter.Write(Convert.ToDouble(pRow[i]));
                        }
                    }
                    else if (abLong[i])
                    {
                        byte[] abyText = bNull ? null : Encoding.Unicode.GetBytes(Text(pRow[i]));
                        pWriter.Write(bNull ? ulong.MaxValue : (ulong)abyText.Length);

                        if (!bNull)
                        {
                            pWriter.Write(abyText.Length);
                            pWriter.Write(abyText);
                            pWriter.Write(0);
                        }
                    }
                    else
                    {
                        byte[] abyText = bNull ? new byte[0] : Encoding.Unicode.GetBytes(Text(pRow[i]));
                        pWriter.Write(bNull ? (ushort)0xFFFF : (ushort)abyText.Length);
                        pWriter.Write(abyText);
                    }
                }
            }
        }

        private static string Text(object pValue)
        {
            return pValue == null || pValue == DBNull.Value ? string.Empty : Convert.ToString(pValue, CultureInfo.InvariantCulture);
        }

        private static byte[] Done(byte byToken, ushort nStatus, ushort nCommand, long lRowCount)
        {
            TokenWriter pWriter = new TokenWriter();
            pWriter.Write(byToken);
            pWriter.Write(nStatus);
            pWriter.Write(nCommand);
            pWriter.Write(lRowCount);

            return pWriter.ToArray();
        }

        private static byte[] Error(int nNumber, byte byClass, string strMessage)
        {
            TokenWriter pWriter = new TokenWriter();
            pWriter.WithLength(0xAA, pToken =>
            {
                pToken.Write(nNumber);
                pToken.Write((byte)1);
                pToken.Write(byClass);
                pToken.Write((ushort)strMessage.Length);
                pToken.Write(Encoding.Unicode.GetBytes(strMessage));
                // The server name is fixed, the procedure name empty and the line number always 1.
                pToken.Write(BVarChar("ZENRILOR-STANDIN"));
                pToken.Write(BVarChar(string.Empty));
                pToken.Write(1);
            });

            return pWriter.ToArray();
        }

        private static byte[] BVarChar(string strText)
        {
            return Concat(new[] { (byte)strText.Length }, Encoding.Unicode.GetBytes(strText));
        }

        private static byte[] Concat(params byte[][] abyParts)
        {
            return abyParts.SelectMany(abyPart => abyPart).ToArray();
        }

        private sealed class TokenWriter : BinaryWriter
        {
            public TokenWriter() : base(new MemoryStream())
            {
            }

            /// <summary>
            /// A token followed by the USHORT length of what pBody writes.
            /// </summary>
            public void WithLength(byte byToken, Action<BinaryWriter> pBody)
            {
                TokenWriter pInner = new TokenWriter();
                pBody(pInner);
                byte[] abyBody = pInner.ToArray();

                Write(byToken);
                Write((ushort)abyBody.Length);
                Write(abyBody);
            }

            public void EnvChange(byte byType, byte[] abyNew, byte[] abyOld)
            {
                WithLength(0xE3, pToken =>
                {
                    pToken.Write(byType);
                    pToken.Write(abyNew);
                    pToken.Write(abyOld);
                });
            }

            public byte[] ToArray()
            {
                Flush();
                return ((MemoryStream)BaseStream).ToArray();
            }
        }

        #endregion

        #region Parameter values

        /// <summary>
        /// Reads one TYPE_INFO and its value as a SQLite value: int, bigint and bit as long,
        /// float and decimal as double, nvarchar as text, datetime as "yyyy-MM-dd HH:mm:ss.fff".
        /// </summary>
        private static object ReadValue(byte[] b, ref int p)
        {
            byte byType = b[p++];
            int nLength;

            // Only intn, bitn, floatn, datetimen, decimal, numeric, nvarchar and nchar values are
            // read; any other parameter type, such as varbinary or datetime2, fails with error
            // 8016 where SQL Server would accept it.
            switch (byType)
            {
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6F:
                    p++;
                    nLength = b[p++];
                    p += nLength;
                    return nLength == 0 ? null : FixedValue(byType, b, p - nLength, nLength);
                case 0x6A:
                case 0x6C:
                    int nScale = b[p + 2];
                    p += 3;
                    nLength = b[p++];
                    p += nLength;
                    if (nLength == 0)
                    {
                        return null;
                    }
                    // decimal and numeric become double, so digits beyond double precision are
                    // lost, unlike SQL Server's exact decimal.
                    double dMagnitude = (double)new BigInteger(b.Skip(p - nLength + 1).Take(nLength - 1).Concat(new byte[] { 0 }).ToArray()) / Math.Pow(10, nScale);
                    return b[p - nLength] == 1 ? dMagnitude : -dMagnitude;
                case 0xE7:
                case 0xEF:
                    bool bPlp = BitConverter.ToUInt16(b, p) == 0xFFFF;
                    p += 7;
                    byte[] abyText = bPlp ? ReadPlp(b, ref p) : ReadUShortLength(b, ref p);
                    return abyText == null ? null : Encoding.Unicode.GetString(abyText);
                default:
                    throw new SqlError(8016, string.Format("The incoming RPC has a parameter of type 0x{0:X2} that this server does not support.", byType));
            }
        }

        private static object FixedValue(byte byType, byte[] b, int p, int nLength)
        {
            switch (byType)
            {
                case 0x26: return nLength == 1 ? b[p] : nLength == 2 ? BitConverter.ToInt16(b, p) : nLength == 4 ? BitConverter.ToInt32(b, p) : BitConverter.ToInt64(b, p);
                case 0x68: return (long)b[p];
                case 0x6D: return nLength == 4 ? BitConverter.ToSingle(b, p) : BitConverter.ToDouble(b, p);
                default: return DateTimeValue(b, p, nLength);
            }
        }

        /// <summary>
        /// datetime: days since 1900-01-01 and 1/300 seconds; smalldatetime: days and minutes.
        /// </summary>
        private static string DateTimeValue(byte[] b, int p, int nLength)
        {
            DateTime dteValue = nLength == 8
                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, p + 4) * 10 / 3.0))
                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, p)).AddMinutes(BitConverter.ToUInt16(b, p + 2));

            // Dates reach SQLite as text in this form, not as a date type.
            return dteValue.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        private static byte[] ReadUShortLength(byte[] b, ref int p)
        {
            int nLength = BitConverter.ToUInt16(b, p);
            p += 2;

            if (nLength == 0xFFFF)
            {
                return null;
            }

            p += nLength;
            return b.Skip(p - nLength).Take(nLength).ToArray();
        }

        private static byte[] ReadPlp(byte[] b, ref int p)
        {
            ulong lTotal = BitConverter.ToUInt64(b, p);
            p += 8;

            if (lTotal == ulong.MaxValue)
            {
                return null;
            }

            MemoryStream pData = new MemoryStream();
            int nChunk;

            while ((nChunk = BitConverter.ToInt32(b, p)) > 0)
            {
                pData.Write(b, p + 4, nChunk);
                p += 4 + nChunk;
            }

            p += 4;
            return pData.ToArray();
        }

        #endregion
    }
}
