#!/usr/bin/env bash
# Test set-up for the stand-in of the regional services (stubs/Services): makes the test
# certificates with openssl, installs them into Mono's CurrentUser stores, gives Mono's
# HttpListener the TLS certificate for port 8181 and points the services' host at this machine.
# Safe to run again: what is already there is kept.
set -euo pipefail
HOST=pddasl-coll.rmmg.rsr.rupar.puglia.it
PORT=8181
PASS=wslibtest
CLIENT_SERIAL=${WSLIB_CLIENT_SERIAL:-1C2D3E4F}
SERVICE_SERIAL=6E4ACA02
DIR=${WSLIB_CERTS:-$HOME/.wslib-test-certs}
mkdir -p "$DIR" && cd "$DIR"

# cert NAME SERIAL SUBJECT [EXTENSIONS]: a key and a certificate signed by the test CA, as .cer and .pfx
cert() {
  [ -f "$1.pfx" ] && return
  openssl req -newkey rsa:2048 -nodes -keyout "$1.key" -subj "$3" -out "$1.csr" 2>/dev/null
  printf '%s\n' "${4:-basicConstraints=CA:FALSE}" > "$1.ext"
  openssl x509 -req -in "$1.csr" -CA ca.pem -CAkey ca.key -set_serial "0x$2" -days 3650 -sha256 \
    -extfile "$1.ext" -out "$1.pem" 2>/dev/null
  openssl x509 -in "$1.pem" -outform DER -out "$1.cer"
  openssl pkcs12 -export -in "$1.pem" -inkey "$1.key" -out "$1.pfx" -passout "pass:$PASS" \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
}

[ -f ca.pem ] || openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.pem -days 3650 \
  -subj "/CN=WSLib Test CA" 2>/dev/null
cert client "$CLIENT_SERIAL" "/CN=RSSMRA80A01A662X/O=WSLib test operator"
cert service "$SERVICE_SERIAL" "/CN=WSLib test CVP service"
cert tls 5E1F0001 "/CN=$HOST" "subjectAltName=DNS:$HOST"

# Mono's CurrentUser stores: the CA trusted for TLS, client and service certificates with keys.
if [ ! -f installed ]; then
  cert-sync --user ca.pem >/dev/null
  for c in client service; do
    certmgr -add -c My "$c.cer" >/dev/null
    certmgr -importKey -c -p "$PASS" My "$c.pfx" >/dev/null
  done
  touch installed
fi
# new X509Store(StoreLocation.CurrentUser) opens Mono's store folder "MY", not "My": link the two.
C="$HOME/.config/.mono/certs"
rmdir "$C/MY" 2>/dev/null || true
[ -e "$C/MY" ] || ln -s My "$C/MY"

# HttpListener's certificate for the port, and the services' host name on this machine.
mkdir -p "$HOME/.config/.mono/httplistener"
openssl x509 -in tls.pem -outform DER -out "$HOME/.config/.mono/httplistener/$PORT.cer"
openssl rsa -in tls.key -outform PVK -pvk-none -out "$HOME/.config/.mono/httplistener/$PORT.pvk" 2>/dev/null
grep -q " $HOST\$" /etc/hosts || echo "127.0.0.1 $HOST" >> /etc/hosts
echo "test certificates in $DIR; client certificate serial $CLIENT_SERIAL"
