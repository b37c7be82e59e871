#!/usr/bin/env bash
# Builds every project and runs every test project under Mono and Xvfb; prints "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build All.sln -nologo -v:q -clp:NoSummary || { echo "0 passed, 1 failed"; exit 1; }
bash scripts/firebird.sh || { echo "0 passed, 1 failed"; exit 1; }
bash scripts/mailservers.sh || { echo "0 passed, 1 failed"; exit 1; }
bash scripts/mobile-device.sh || { echo "0 passed, 1 failed"; exit 1; }
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0; notes=""
# what failed: its [FAIL] lines, or the exit code of a run that failed without one
failures() { echo "$out" | grep -A6 '\[FAIL\]'; [ $rc -ne 0 ] && echo "$dll exited with $rc"; }
for dll in tests/*/bin/Debug/*.Tests.dll; do
  out=$(timeout 600 xvfb-run -a mono "$runner" "$dll" -noshadow -parallel none 2>&1); rc=$?
  # a run that hung, ended with no summary or failed (Mono's WinForms modal loops can hang now and then, and X11
  # timing under load fails a GUI test now and then) is run once more; the second run counts, and what failed
  # in the first is listed at the end, where the tail of the log shows it
  if [ $rc -ne 0 ] || ! echo "$out" | grep -qE 'Total: [0-9]+, Errors: 0, Failed: 0'; then echo "$out" | tail -20
    notes="$notes
failed once, run again: $(failures)"; echo "failed or no summary: once more"
    out=$(timeout 600 xvfb-run -a mono "$runner" "$dll" -noshadow -parallel none 2>&1); rc=$?
    [ -n "$(failures)" ] && notes="$notes
failed again: $(failures)"; fi
  echo "$out" | tail -40
  line=$(echo "$out" | grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' | tail -1)
  if [ -z "$line" ]; then failed=$((failed+1)); continue; fi
  t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/'); s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed+t-f-s)); failed=$((failed+f+e))
  [ $rc -ne 0 ] && [ $f -eq 0 ] && [ $e -eq 0 ] && failed=$((failed+1))
done
[ -n "$notes" ] && echo "what failed:$notes"
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
