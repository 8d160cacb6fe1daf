#!/usr/bin/env bash
# Sets up and starts the stand-in tile server (tileserver.py) on this machine, as root:
#  - a CA and a server certificate for the host names in hosts.txt (openssl), the CA trusted by
#    the system (update-ca-certificates) and by Mono (cert-sync);
#  - those host names pointed at 127.0.0.1 in /etc/hosts;
#  - the server on ports 80 (http) and 443 (https), in the background.
# Runs again without harm: the certificates are kept (the server's is made anew when hosts.txt
# changed), the hosts block is rewritten, a running server is left running. State (certificates, pid, log) goes to $TILESERVER_STATE.
# Arguments go to tileserver.py (--verbose: log every request, not only those answered with an error).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
state="${TILESERVER_STATE:-/var/lib/galbero-tileserver}"
mkdir -p "$state"
cd "$state"

names=$(grep -v '^#' "$here/hosts.txt" | tr -s ' \n' '\n' | grep -v '^$')

if [ ! -f ca.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -sha256 -subj "/CN=GalbeRo stand-in tile server CA" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
        -keyout ca.key -out ca.crt 2>/dev/null
fi
renewed=no
if [ ! -f server.crt ] || ! cmp -s hosts.txt "$here/hosts.txt"; then
    renewed=yes
    cp "$here/hosts.txt" hosts.txt
    {
        echo "basicConstraints=CA:FALSE"
        echo "keyUsage=critical,digitalSignature,keyEncipherment"
        echo "extendedKeyUsage=serverAuth"
        echo "subjectAltName=$(echo "$names" | sed 's/^/DNS:/' | paste -sd, -)"
    } > server.ext
    openssl req -newkey rsa:2048 -nodes -subj "/CN=GalbeRo stand-in tile server" \
        -keyout server.key -out server.csr 2>/dev/null
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -sha256 \
        -extfile server.ext -out server.crt 2>/dev/null
fi

# Trust the CA: the system store, then Mono's store from it.
if ! cmp -s ca.crt /usr/local/share/ca-certificates/galbero-tileserver-ca.crt; then
    cp ca.crt /usr/local/share/ca-certificates/galbero-tileserver-ca.crt
    update-ca-certificates >/dev/null 2>&1
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

# The host names, between markers, in /etc/hosts. Written in place: in a container /etc/hosts is
# often a mount that can't be replaced.
block="$(sed -n '/^# galbero tile server begin$/,/^# galbero tile server end$/!p' /etc/hosts)"
{
    echo "$block"
    echo "# galbero tile server begin"
    echo "$names" | xargs -n 8 echo 127.0.0.1
    echo "# galbero tile server end"
} > /etc/hosts

# Start the server unless it runs already (restart it when its certificate was renewed).
if [ -f tileserver.pid ] && kill -0 "$(cat tileserver.pid)" 2>/dev/null; then
    if [ "$renewed" = no ]; then
        exit 0
    fi
    kill "$(cat tileserver.pid)"
    sleep 0.5
fi
nohup python3 "$here/tileserver.py" --cert server.crt --key server.key "$@" > tileserver.log 2>&1 &
echo $! > tileserver.pid
for _ in $(seq 50); do
    if (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null; then
        exit 0
    fi
    sleep 0.1
done
echo "tile server did not start; see $state/tileserver.log" >&2
exit 1
