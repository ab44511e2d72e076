#!/bin/bash
# Builds InstallCert and runs its jobs from the built exe, as root, the way its users run it.
cd "$(dirname "$0")" && dotnet build -nologo -v q >/dev/null || exit 1
run="mono bin/Debug/net48/InstallCert.exe" t=$(mktemp -d) pass=0 fail=0
check() { if "${@:2}"; then pass=$((pass + 1)); echo "ok: $1"; else fail=$((fail + 1)); echo "FAILED: $1"; fi; }

usage() { [ "$($run)" = "Usage: InstallCert file.cer" ]; }
install() {
    openssl req -x509 -newkey rsa:2048 -nodes -keyout $t/key -subj /CN=InstallCertTest -outform DER -out $t/c.cer 2>/dev/null
    $run $t/c.cer || return 1
    for f in /etc/mono/certstore/certs/Trust/*; do cmp -s $f $t/c.cer && rm $f && return 0; done
    return 1
}
message_box() {
    echo "not a certificate" > $t/bad.cer
    xvfb-run -a bash -c "timeout 60 $run $t/bad.cer & w=\$(timeout 30 xdotool search --sync --name 'Certificate Install Failed' | head -1) &&
        xdotool key --window \$w Return && wait \$!" 2>/dev/null
}

check "no argument prints the usage line" usage
check "a certificate is installed into LocalMachine Root" install
check "an unreadable file shows the message box" message_box
echo "$pass passed, $fail failed"
[ $fail = 0 ]
