#!/usr/bin/env bash
# Stand-in for the broker's signing certificate: makes a throw-away self-signed certificate with openssl
# (subject and issuer CN=RenveLio Test Signer, O=RenveLio Test and, as on a qualified certificate, the holder's
# serialNumber attribute, which .NET lists first in Subject), puts it with its private key into Mono's
# CurrentUser personal store, where the program's GetCertificates(serialNumber) finds it, and prints its
# serial number as X509Certificate2.SerialNumber has it (upper-case hex) on stdout: pass it as args[15].
# Usage: bash stubs/make-cert.sh [dir]   (its files in dir, default ${RUN_DIR:-/tmp/renvelio-run}/cert; the
# certificates earlier runs made are first taken out of the store). Nothing here is committed.
set -euo pipefail

DIR="${1:-${RUN_DIR:-/tmp/renvelio-run}/cert}"
PASS="renvelio"
mkdir -p "$DIR"

cat >"$DIR/store.cs" <<'CS'
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
class Store
{
    static int Main(string[] a)
    {
        var s = new X509Store(StoreLocation.CurrentUser);
        s.Open(OpenFlags.ReadWrite);
        var earlier = new X509Certificate2Collection();
        foreach (var c in s.Certificates) if (c.Subject.Contains("CN=RenveLio Test Signer")) earlier.Add(c);
        s.RemoveRange(earlier);
        s.Add(new X509Certificate2(a[0]));
        s.Close();
        s = new X509Store(StoreLocation.CurrentUser);
        s.Open(OpenFlags.ReadOnly);
        foreach (var c in s.Certificates)
            if (c.SerialNumber == a[1]) return c.HasPrivateKey && c.PrivateKey is RSACryptoServiceProvider ? 0 : 2;
        return 1;
    }
}
CS
mcs -out:"$DIR/store.exe" -r:System.Security "$DIR/store.cs" >"$DIR/mcs.log" 2>&1 || { cat "$DIR/mcs.log" >&2; exit 1; }
# Mono sometimes cannot use the private key of a freshly made RSA key (the store check answers 2):
# such a key is made anew, a few times at most.
for attempt in 1 2 3 4 5; do
  # A positive 8-byte serial whose first byte is below 0x80: no leading 00 byte in its encoding, so
  # openssl's hex and .NET's SerialNumber are the same string.
  SERIAL="$(printf '%X' $((RANDOM % 7 + 1)))$(openssl rand -hex 8 | tr 'a-f' 'A-F' | cut -c1-15)"

  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 365 -set_serial "0x$SERIAL" \
    -subj "/CN=RenveLio Test Signer/O=RenveLio Test/serialNumber=PNOMK-0000001" -keyout "$DIR/key.pem" -out "$DIR/cert.pem" 2>/dev/null
  openssl x509 -in "$DIR/cert.pem" -outform DER -out "$DIR/cert.cer"
  # Mono reads only the old PKCS#12 algorithms (3DES, SHA-1 MAC), not OpenSSL 3's defaults.
  openssl pkcs12 -export -in "$DIR/cert.pem" -inkey "$DIR/key.pem" -out "$DIR/cert.pfx" -passout "pass:$PASS" \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  printed="$(openssl x509 -in "$DIR/cert.pem" -noout -serial | sed 's/^serial=//')"
  [ "$printed" = "$SERIAL" ] || { echo "make-cert: serial $printed differs from $SERIAL" >&2; exit 1; }

  # The key goes to Mono's key-pair store (certmgr -importKey). The certificate goes to the store the program
  # opens, new X509Store(StoreLocation.CurrentUser): under Mono that is the directory "MY", which certmgr cannot
  # name (it writes "My"), so a small Mono program adds it there, after taking out the earlier throw-away ones,
  # and checks that it is found by its SerialNumber, as GetCertificates looks for it, with its RSA private key.
  certmgr -importKey -c -p "$PASS" My "$DIR/cert.pfx" >"$DIR/certmgr.log" 2>&1 || { cat "$DIR/certmgr.log" >&2; exit 1; }
  mono "$DIR/store.exe" "$DIR/cert.cer" "$SERIAL" && break
  [ "$attempt" -lt 5 ] || { echo "make-cert: certificate $SERIAL or its key is not in the store" >&2; exit 1; }
done

echo "$SERIAL" >"$DIR/serial.txt"
echo "$SERIAL"
