#!/usr/bin/env bash
# Builds Sampler, then runs Sampler.exe under mono on files made in a temp folder.
cd "$(dirname "$0")/.." || exit 1
dotnet build -c Release src/Sampler/Sampler >/dev/null || { echo "build failed"; exit 1; }
repo=$PWD bin=$PWD/src/Sampler/Sampler/bin/Release/net48
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT; cd "$t" || exit 1
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
run() { mono "$bin/Sampler.exe" "$@" 2>&1; }
head -c 3000000 /dev/urandom > a.bin; head -c 42000000 /dev/urandom > big.bin

run a.bin; run big.bin
check "default: whole small file, first 40 MB of a large one" \
  'cmp -s a.bin a_Sample.bin && head -c 41943040 big.bin | cmp -s - big_Sample.bin'
run -S:1 a.bin
check "-S:1" 'head -c 1048576 a.bin | cmp -s - a_Sample.bin'
run -S:1 -O:50 a.bin
check "-O:50" 'tail -c +1500001 a.bin | head -c 1048576 | cmp -s - a_Sample.bin'
run -S:1 -O:90 a.bin
check "-O:90 keeps what remains" 'tail -c 300000 a.bin | cmp -s - a_Sample.bin'
mkdir out; run -D:out a.bin
check "-D:out" 'cmp -s a.bin out/a_Sample.bin'

rm -f a_Sample.bin
check "mistakes: no arguments, missing file, bad number, no file name" \
  '[ -z "$(run)" ] && run nope.bin | grep -q "Could not find file" && run -S:abc a.bin | grep -q "format" &&
   [ ! -e a_Sample.bin ] && run -S:1 | grep -qi "path"'

cp a.bin m.avi; cp -r "$bin" fix; cp "$repo/stubs/DivFix++.exe" fix/
msg=$(mono fix/Sampler.exe -S:1 m.avi)
check "avi with DivFix++ beside Sampler.exe" '[ "$msg" = "Fixing Avi... Please wait." ] &&
  head -c 1048576 m.avi | cmp -s - DivFix++.m_Sample.avi && [ ! -e m_Sample.avi ]'
run -S:1 m.avi
check "avi without DivFix++ keeps the raw sample" 'head -c 1048576 m.avi | cmp -s - m_Sample.avi'

echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
