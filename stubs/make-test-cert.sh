#!/usr/bin/env bash
# Stand-in helper: makes the self-signed test certificate, with its private key, that the tests
# and the example sign and send with, and imports it into the current user's "My" store, where
# WinCertificatesStore looks. Prints its serial number. Run again, it replaces the one it made, so
# the store keeps one certificate for that serial.
set -euo pipefail
serial=04DA1A2026
subject="/CN=DordaLia Teste/O=DordaLia"
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT

for hash in $(certmgr -list -c My | awk '/Subject Name:/ { s = ($0 ~ /CN=DordaLia Teste/) } /Unique Hash:/ && s { print $3 }'); do
  certmgr -del -c My "$hash" > /dev/null
done

openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -subj "$subject" -set_serial "0x$serial" \
  -keyout "$dir/chave.pem" -out "$dir/cert.pem" 2> /dev/null
# Mono 6.8 can't read the default PKCS#12 MAC of OpenSSL 3, hence -legacy.
openssl pkcs12 -export -legacy -in "$dir/cert.pem" -inkey "$dir/chave.pem" -out "$dir/teste.pfx" -passout pass:teste
certmgr -add -c -p teste My "$dir/teste.pfx" > /dev/null
echo "$serial"
